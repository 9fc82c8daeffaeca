// Stand-in for the unity-webview plugin's WebViewObject: there is no browser view on this machine, so calls do nothing.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public void Init(Action<string> callback) { }
	public void LoadURL(string url) { }
	public void SetMargins(int left, int top, int right, int bottom) { }
	public void SetVisibility(bool visibility) { }
}

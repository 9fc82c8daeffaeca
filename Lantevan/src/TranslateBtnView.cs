using UnityEngine;
using System;
using System.Collections;
using System.Text;

/// <summary>
/// The translate button under a chat message. A tap sends the message to the translation service
/// named in the prefab (_serviceURL, with {0} the escaped text and {1} the device language) and
/// hands the answer's body to the callback; the button then goes away. A failed request leaves
/// the message as it is and the button usable.
/// </summary>
public class TranslateBtnView : BaseMonoBehaviour
{
	[SerializeField] private string _serviceURL;
	[SerializeField] private GameObject _loading;

	private string _message;
	private Action<string> _onTranslated;
	private bool _isRequesting;

	void Awake()
	{
		_loading.SetActive(false);
		touchableObject.SetClickEvent(() =>
		{
			if (!_isRequesting && !string.IsNullOrEmpty(_message) && !string.IsNullOrEmpty(_serviceURL))
				StartCoroutine(RoutineTranslate());
		});
	}

	public void SetupTranslateEvent(string message, Action<string> onTranslated)
	{
		_message = message;
		_onTranslated = onTranslated;
	}

	IEnumerator RoutineTranslate()
	{
		_isRequesting = true;
		_loading.SetActive(true);
		WWW www = new WWW(string.Format(_serviceURL, WWW.EscapeURL(_message), Application.systemLanguage));
		while (!www.isDone)
			yield return 0;
		_isRequesting = false;
		_loading.SetActive(false);
		string text = string.IsNullOrEmpty(www.error) ? Encoding.UTF8.GetString(www.bytes) : null;
		if (string.IsNullOrEmpty(text))
			yield break;
		Hide();
		if (_onTranslated != null)
			_onTranslated(text);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}

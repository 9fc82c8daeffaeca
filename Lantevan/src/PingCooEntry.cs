/*
 * Popup component that starts inactive: Awake hides its shade, gives the shade an empty touch-down
 * handler, then deactivates the whole object.
 */
using UnityEngine;

public class PingCooEntry : MonoBehaviour
{
	[SerializeField]
	private CommonButton closeButton;
	[SerializeField]
	private RGBARectangle shade;
	
	private void Awake()
	{
		shade.gameObject.SetActive(false);
		shade.touchableObject.SetDownEvent(delegate
		{
		});
		gameObject.SetActive(false);
	}
	
	public void Show()
	{
	}
	
	public void Hide()
	{
	}
	
	private void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
}

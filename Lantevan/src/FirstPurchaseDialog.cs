/*
 * Shows a fixed first-purchase notice over a 0.7-alpha mask, with an OK button that hides it.
 * OnShow scales the whole object up from zero over 0.2 s.
 */
using UnityEngine;

public class FirstPurchaseDialog : IDialog
{
	[SerializeField]
	private NativeTextSprite _description;
	[SerializeField]
	private CommonButton _okButton;
	[SerializeField]
	private RGBARectangle _blackMask;

	void Awake()
	{
		_okButton.touchableObject.SetClickEvent(()=>{
			Hide();
		});

		description = StringConfig.GetString("DialogFirstPurchaseDes");
		_blackMask.touchableObject.SetDownEvent(()=>{
			return true;}
		);
		_blackMask.meshWrapper.alpha = 0.7f;
	}

	public string description
	{
		set
		{
			// The description is fitted to a width of 400.
			_description.SetTextWithLimitWidth(value, 400f);
		}
	}

	protected override void OnShow ()
	{
		gameObject.SetActive(true);
		iTween.Stop(gameObject);

		transform.localScale = new Vector3(0f, 0f, 1f);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
	}

	protected override void OnHide ()
	{
		gameObject.SetActive(false);
	}
}

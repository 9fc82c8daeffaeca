using UnityEngine;

/// <summary>
/// The month card button of the menu's bottom bar. It opens the month card dialog; while a reward
/// is waiting (or the card is not bought) the icon swings to draw the eye.
/// </summary>
public class MonthCardEntryView : BaseMonoBehaviour
{
	[SerializeField] private Sprite _icon;
	[SerializeField] private GameObject _tip;

	private bool _needAnimation;

	void Awake()
	{
		touchableObject.SetDownEvent(() =>
		{
			_icon.transform.localScale = new Vector3(1.1f, 1.1f, 1);
			return true;
		});
		touchableObject.SetUpEvent(() =>
		{
			_icon.transform.localScale = new Vector3(1, 1, 1);
		});
		touchableObject.SetClickEvent(() =>
		{
			AudioController.PlayButtonClick();
			DialogManager.ShowMonthCard();
		});
	}

	void OnEnable()
	{
		Animate();
	}

	public bool needAnimation
	{
		set
		{
			_needAnimation = value;
			_tip.SetActive(value);
			Animate();
		}
	}

	private void Animate()
	{
		iTween.Stop(_icon.gameObject);
		_icon.transform.localRotation = Quaternion.identity;
		if (_needAnimation && gameObject.activeInHierarchy)
		{
			iTween.RotateBy(_icon.gameObject, iTween.Hash("amount", new Vector3(0, 0, 0.04f), "time", 0.4f,
				"easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
		}
	}

	/// <summary>
	/// Shows the button at once, without the bar's slide.
	/// </summary>
	public void ShowWithoutAni()
	{
		gameObject.SetActive(true);
		Animate();
	}

	public static MonthCardEntryView Load()
	{
		return (Instantiate(UIPrefabManager.Load("Commons/MonthCardEntry", false, false)) as GameObject).GetComponent<MonthCardEntryView>();
	}
}

using UnityEngine;

/// <summary>
/// The help button of the loading screens: it opens a small menu with the questions-and-answers page
/// and the forum, so a player stuck while loading can get help.
/// </summary>
public class FeedbackMenuView : MonoBehaviour
{
	[SerializeField]
	private CommonButton _menuBtn;
	[SerializeField]
	private GameObject _menuBar;
	[SerializeField]
	private CommonButton _qaBtn;
	[SerializeField]
	private CommonButton _bbsBtn;

	void Awake()
	{
		_menuBtn.touchableObject.SetClickEvent(() => {
			_menuBar.SetActive(!_menuBar.activeSelf);
		});
		_qaBtn.touchableObject.SetClickEvent(() => {
			_menuBar.SetActive(false);
			HelpCenter.LoadQA();
		});
		_bbsBtn.touchableObject.SetClickEvent(() => {
			_menuBar.SetActive(false);
			HelpCenter.LoadBBS();
		});
	}

	public void Show()
	{
		gameObject.SetActive(true);
		_menuBar.SetActive(false);
	}
}

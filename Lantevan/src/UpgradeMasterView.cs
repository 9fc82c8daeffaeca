using UnityEngine;

/// <summary>
/// The garage's master page: from part level 3, engine, intake, turbo and gearbox upgrades pick a
/// master level first. Each level button selects GarageController.masterLevel, the gold it costs is
/// shown, and the upgrade button starts the upgrade with it and returns to the upgrade page.
/// </summary>
public class UpgradeMasterView : MonoBehaviour
{
	[SerializeField]
	private CommonButtonWithMask[] _levelButtons;
	[SerializeField]
	private GameObject _selectedFrame;
	[SerializeField]
	private NativeTextSprite _goldCost;
	[SerializeField]
	private CommonButton _upgradeBtn;
	[SerializeField]
	private TutorialUpgradeMasterBinding _tutorial;

	private bool _isShown;

	void Awake()
	{
		for (int i = 0; i < _levelButtons.Length; i++) {
			int level = i;
			_levelButtons[i].touchableObject.SetClickEvent(() => {
				GarageController.masterLevel = level;
			});
		}
		_upgradeBtn.touchableObject.SetClickEvent(() => {
			if (GarageController.ConfirmUpgrade(null))
				GaragePageController.Back();
		});
		GarageController.delegateOnMasterSelected += OnMasterSelected;
		// The page starts hidden, unless Show is what activated it.
		if (!_isShown)
			gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		GarageController.delegateOnMasterSelected -= OnMasterSelected;
	}

	public void Show()
	{
		_isShown = true;
		gameObject.SetActive(true);
		Refresh(GarageController.masterLevel);
		_tutorial.Show();
	}

	public void Hide()
	{
		_isShown = false;
		_tutorial.Hide();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Picking a level while the page is up also moves the tutorial on to the attribute row.
	/// </summary>
	void OnMasterSelected(int level)
	{
		if (!gameObject.activeInHierarchy)
			return;
		Refresh(level);
		_tutorial.AniAttributeHighLight();
	}

	void Refresh(int level)
	{
		_selectedFrame.transform.parent = _levelButtons[level].transform;
		_selectedFrame.transform.localPosition = new Vector3(0, 0, -1);
		_goldCost.text = GarageController.currentMasterGoldCost.ToString();
	}
}

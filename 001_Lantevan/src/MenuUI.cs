using UnityEngine;

/// <summary>
/// The main menu's screen: the left and right entry bars and the dark mask behind the right bar.
/// </summary>
public class MenuUI : MonoBehaviour
{
	[SerializeField]
	private MenuLeftEntryBarView _leftEntryBar;
	[SerializeField]
	private MenuRightEntryBarView _rightEntryBar;
	[SerializeField]
	private GameObject _mask;

	public MenuLeftEntryBarView leftEntryBar {
		get {
			return _leftEntryBar;
		}
	}

	public MenuRightEntryBarView rightEntryBar {
		get {
			return _rightEntryBar;
		}
	}

	public bool isMaskShow {
		set {
			_mask.SetActive(value);
		}
	}
}

/*
 * Drives a club screen that shows a member count, a member list panel and an application list
 * panel, with a button bar that collapses the member panel. Both sub-panels are created lazily
 * from prefabs the first time their properties are read, which Awake forces. The isDropped,
 * hasApplication and isLeader setters each reposition, resize or toggle those sub-panels. Show
 * activates the object, refreshes touch clipping and then raises onShow.
 */
using UnityEngine;

public class ClubMainPanelView : MonoBehaviour
{
	[SerializeField]
	private NativeTextSprite _clubMemberTitle;
	
	[SerializeField]
	private NativeTextSprite _clubMember;
	
	[SerializeField]
	private GameObject _dropBtnBar;
	
	[SerializeField]
	private CommonButtonWithMask _dropBtn;
	
	[SerializeField]
	private Sprite _dropBtnIcon;
	
	[SerializeField]
	private GameObject _clubMemberBar;
	
	[SerializeField]
	private GameObject _clubApplicationBar;
	
	[SerializeField]
	private GameObject PrefabClubMemberPanel;
	
	private ClubMemberPanelView _clubMemberPanel;
	
	[SerializeField]
	private GameObject PrefabClubApplicationPanel;

	private ClubApplicationPanelView _clubApplicationPanel;	
	
	/// <summary>
	/// The setters below apply the layout, so writing these fields directly would leave the panels
	/// unchanged.
	/// </summary>
	private bool _isDropped = false;
	private bool _hasApplication = false;
	private bool _isLeader = false;
	
	public event System.Action onShow;	
	
	void Awake()
	{	
		// The label is clipped to a width of 350, with " :" appended to the localized string.
		_clubMemberTitle.SetClipTextWithLimitWidth(StringConfig.GetString("LabeCLUBMEMBERS") + " :", 350);
		
		// Reading both properties here creates the sub-panels when the object wakes, at depths -10
		// and -20.
		clubMemberPanel.transform.localPosition = new Vector3(0, 0, -10);
		clubApplicationPanel.transform.localPosition = new Vector3(0, 0, -20);
	}
	
	/// <summary>
	/// Formats the count as "number/capacity", so 12 and 30 give "12/30".
	/// </summary>
	public void SetClubMember(int number, int capacity)
	{
		_clubMember.text = number + "/" + capacity;
	}
	
	public void SetClickDropBtnEvent(System.Action action)
	{
		// A null action is allowed, and the click then does nothing.
		_dropBtn.touchableObject.SetClickEvent(() => {
			if (action != null) action();
		});
	}
	
	public bool isDropped
	{
		get
		{
			return _isDropped;
		}
		set
		{		
			_isDropped = value;			
			if (value) // hide the member block and move the application panel up
			{
				_dropBtnIcon.transform.localScale = new Vector3(1, -1, 1);
				
				clubMemberPanel.Hide();
				clubApplicationPanel.occupySizeY = 130;
				clubApplicationPanel.transform.localPosition = new Vector3(0, -8.5f, -20);
				clubApplicationPanel.SetListMoveEnable(true);
			}
			else // show the member block and reset the application panel
			{
				_dropBtnIcon.transform.localScale = new Vector3(1, 1, 1);
				
				clubMemberPanel.Show();
				// Fills the camera height minus 53 units, so an orthographic size of 320 gives 640
				// - 53 = 587.
				clubApplicationPanel.occupySizeY = Camera2D.instance.camera.orthographicSize * 2 - 53;
				
				var worldPosition = Camera2D.instance.FitPosition(new Vector3(0, 240, 0));				
				// The fitted y of the point (0, 240) is lowered by 100 units to set the list's
				// position.
				worldPosition.y = worldPosition.y - 100;
				clubApplicationPanel.transform.localPosition = new Vector3(0, worldPosition.y, -20);
				clubApplicationPanel.SetListMoveEnable(false);
			}		
			// Both branches change the size or position, so the scroll resets to the top and the
			// touch clipping is refreshed.
			clubApplicationPanel.GoToListTop();
			clubApplicationPanel.UpdateChildrensTouchClipBounds();
		}
	}
	
	public bool hasApplication
	{
		get
		{
			return _hasApplication;
		}
		set
		{
			_hasApplication = value;
			if (value)
			{
				// With applications, the member panel grows to 190 and moves down to -38.5.
				// Without them, it returns to 130 at -8.5.
				clubMemberPanel.occupySizeY = 190;				
				clubMemberPanel.transform.localPosition = new Vector3(0, -38.5f, -10);
				_dropBtnBar.SetActive(true);
				
				clubApplicationPanel.Show();
			}
			else
			{
				clubMemberPanel.occupySizeY = 130;
				clubMemberPanel.transform.localPosition = new Vector3(0, -8.5f, -10);				
				_dropBtnBar.SetActive(false);
				
				clubApplicationPanel.Hide();
			}
		}
	}
	
	public bool isLeader
	{
		get
		{
			return _isLeader;
		}
		set
		{
			_isLeader = value;
			// An inactive bar also hides the application panel parented under it, even when
			// hasApplication is true.
			_clubApplicationBar.SetActive(value);
		}
	}
	
	public ClubMemberPanelView clubMemberPanel
	{
		get
		{
			// Built from the prefab on first read and parented under the member bar. Later reads
			// reuse that instance.
			if (_clubMemberPanel == null)
			{
				_clubMemberPanel = (Instantiate(PrefabClubMemberPanel) as GameObject).GetComponent<ClubMemberPanelView>();
				_clubMemberPanel.transform.parent = _clubMemberBar.transform;
			}
			
			return _clubMemberPanel;
		}
	}
	
	public ClubApplicationPanelView clubApplicationPanel
	{
		get
		{
			if (_clubApplicationPanel == null)
			{
				_clubApplicationPanel = (Instantiate(PrefabClubApplicationPanel) as GameObject).GetComponent<ClubApplicationPanelView>();
				_clubApplicationPanel.transform.parent = _clubApplicationBar.transform;
			}
			
			return _clubApplicationPanel;
		}
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		
		clubMemberPanel.UpdateChildrensTouchClipBounds();
		clubApplicationPanel.UpdateChildrensTouchClipBounds();
		
		if (onShow != null) onShow();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}

/*
 * Builds a horizontal carousel of seven club logos and tracks which one is focused as the current
 * pick. Awake creates the items and hides the list. Show reads the club's current logo ID, resets
 * every item's scale, jumps the list to that logo and slides the panel into view. While the list
 * moves, items near the centre are drawn larger. Hide moves the panel back off to the side, and
 * callers read selectedClubLogoID and attach their save action through SetSaveEvent.
 */
using UnityEngine;

public class ClubLogoPickerPanelView : MonoBehaviour
{
	public GameObject PrefabClubLogoItem;
	public UILandscapeListFocusedController clubLogoList;

	[SerializeField]
	private Sprite _saveButton;
	[SerializeField]
	private Sprite _highLight;
	
	/// <summary>
	/// Set to the club's logo by Show, then replaced by the ID of whichever item the list focuses.
	/// </summary>
	private int _selectedClubLogoID;

	public int selectedClubLogoID
	{
		get{return _selectedClubLogoID;}
	}
	
	private void Awake()
	{
		GenerateClubLogoList();
		// Removed again in OnDestroy.
		clubLogoList.delegateOnMoveing += OnListMovingUpdate;
		clubLogoList.gameObject.SetActive(false);

		_saveButton.gameObject.SetActive(false);
		_highLight.gameObject.SetActive(false);
	}
	
	private void OnDestroy()
	{
		clubLogoList.delegateOnMoveing -= OnListMovingUpdate;
	}
	
	public void Show()
	{
		clubLogoList.gameObject.SetActive(true);
		_selectedClubLogoID = ClubData.myClub.logoID;
		// Reset has to come before the index lookup: the lookup enlarges the matched item to 1.5,
		// and Reset would undo that if it ran afterwards.
		Reset();
		// If no item carries this ID, -1 is passed to LocateTo.
		clubLogoList.LocateTo(FindItemIndexFromClubLogoID(_selectedClubLogoID));

		_saveButton.gameObject.SetActive(true);
		_highLight.gameObject.SetActive(true);
		transform.localPosition = new Vector3(0,33,-2);
	}
	
	public void Hide()
	{
		clubLogoList.gameObject.SetActive(false);

		_saveButton.gameObject.SetActive(false);
		_highLight.gameObject.SetActive(false);
		transform.localPosition = new Vector3(-223,33,-2);
	}

	public void SetSaveEvent(System.Action action)
	{
		_saveButton.touchableObject.SetClickEvent(action);
	}

	private void GenerateClubLogoList()
	{	
		// Turns a focused index back into that item's logo ID.
		clubLogoList.delegateOnItemFocused += delegate(int index){
			ClubLogoPickerItemView itemView = clubLogoList.container[index].GetComponent<ClubLogoPickerItemView>();
			_selectedClubLogoID = itemView.clubLogoID;
		};

		// IDs equal creation order, so the item at index i has logo ID i (0 to 6).
		for(int i = 0; i < 7; ++i)
		{
			GenerateClubLogo(i);
		}

		clubLogoList.container.UpdateChildrensTouchClipBounds();
	}

	private void GenerateClubLogo(int clubLogoID)
	{
		ClubLogoPickerItemView clubLogoItem = (Instantiate(PrefabClubLogoItem) as GameObject).GetComponent<ClubLogoPickerItemView>();
		clubLogoItem.transform.parent = clubLogoList.transform;	
		clubLogoItem.transform.localPosition = new Vector3(0,0,-1);
		
		clubLogoItem.clubLogoID = clubLogoID;

		clubLogoList.container.AddItem(clubLogoItem);
	}

	private void OnListMovingUpdate()
	{
		for(int idx = 0; idx < clubLogoList.container.Count; ++idx)
		{
			UIContainerItem item = clubLogoList.container[idx];
			
			Vector3 itemLocalPosition = item.transform.localPosition;
			
			
			// Distance of the item from the visible centre, found by adding the list's scroll
			// offset to the item's own x.
			float absPosX = Mathf.Abs(itemLocalPosition.x + clubLogoList.list.assemblyLocalPosition.x);
			
			if(absPosX > 200)
			{
				continue;
			}
			
			// Scale shrinks linearly from 1.5 at the centre to the floor of 1 at about 167 units.
			// For example, 100 gives 1.2. Items beyond 200 are skipped and keep whatever scale
			// they last had.
			float amount = 1.5f - 0.3f * absPosX / 100;

			if(amount < 1)
			{
				amount = 1;
			}
			item.transform.localScale = new Vector3(amount, amount, 1);
		}
	}

	private void Reset()
	{	
		for(int idx = 0; idx < clubLogoList.container.Count; ++idx)
		{
			UIContainerItem item = clubLogoList.container[idx];
			
			item.transform.localScale = Vector3.one;
		}
	}

	private int FindItemIndexFromClubLogoID(int clubLogoID)
	{
		for(int i = 0; i < clubLogoList.container.Count; i++)
		{
			if(clubLogoList.container[i].GetComponent<ClubLogoPickerItemView>().clubLogoID == clubLogoID)
			{
				// Side effect: the item being located starts out enlarged, as if it were already
				// centred.
				clubLogoList.container[i].transform.localScale = new Vector3(1.5f, 1.5f, 1);
				return i;
			}
		}		
		
		return -1;
	}
		
}

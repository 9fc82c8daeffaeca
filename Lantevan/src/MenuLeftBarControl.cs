/*
 * Adds the controllers for the garage, club and shop entries, whose getters create those entries
 * on first access. It also registers for club events so that hiding the club navigates the menu
 * back.
 */
using UnityEngine;

public class MenuLeftBarControl : MonoBehaviour , ClubController.IClubEvent {

	private MenuLeftEntryBarView view
	{
		get
		{
			return GetComponent<MenuLeftEntryBarView>();
		}
	}

	void Awake()
	{
		view.garageEntry.gameObject.AddComponent<MenuGarageControl>();
		view.clubEntry.gameObject.AddComponent<MenuClubEntryControl>();
		ClubController.SetClubEvent(this);
		view.shopEntry.gameObject.AddComponent<MenuShopEntryControl>();
	}
	
	void OnDestroy()
	{

	}
	
	public void OnClubHide()
	{
		MenuDirector.Back();
	}
}

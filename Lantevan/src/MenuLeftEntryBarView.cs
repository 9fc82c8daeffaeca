/*
 * Builds the left menu bar. The garage, club and shop entries are instantiated from prefabs on
 * first access and parented to the middle region. Start sizes each entry to a third of the usable
 * screen height and stacks them. Show and Hide slide the bar in and out with iTween; their
 * oncomplete callbacks refresh the shop clipping or deactivate the bar.
 */
using UnityEngine;

public class MenuLeftEntryBarView : MonoBehaviour {

	[SerializeField]
	private	GameObject	PrefabGarageEntry;

	private	MenuGarageEntryView	_garageEntry;

	[SerializeField]
	private	GameObject	PrefabClubEntry;

	private	MenuClubEntryView	_clubEntry;

	[SerializeField]
	private	GameObject	PrefabShopEntry;

	private	MenuShopEntryView	_shopEntry;

	[SerializeField]
	private	GameObject	_topRegionFit;
	[SerializeField]
	private	GameObject	_middleRegionFit;
	[SerializeField]
	private	GameObject	_bottomRegionFit;

	void Awake()
	{
	}
	
	void Start()
	{
		// The usable height is the full orthographic height minus 55, split in three. Example:
		// orthographicSize 320 gives (640-55)/3 = 195 per entry, so the garage moves up by 195 and
		// the shop sits at y -(28+195) = -223.
		float	middleHeight	= (Camera2D.instance.camera.orthographicSize*2-55)*1f/3;
		garageEntry.bgHeight	= middleHeight;
		clubEntry.bgHeight		= middleHeight;
		shopEntry.bgHeight		= middleHeight;
		garageEntry.transform.localPosition	+= new Vector3(0,middleHeight,0);
		shopEntry.transform.localPosition	= new Vector3(0,-(28+middleHeight),-3);
		garageEntry.gameObject.SetActive(false);//FIX UNITY BUG POSITION NOT GOOD
		garageEntry.gameObject.SetActive(true);
		clubEntry.gameObject.SetActive	(false);
		clubEntry.gameObject.SetActive	(true);
		shopEntry.gameObject.SetActive	(false);
		shopEntry.gameObject.SetActive	(true);
	}

	public	MenuGarageEntryView	garageEntry
	{
		get
		{
			if(_garageEntry == null)
			{
				_garageEntry	= (Instantiate(PrefabGarageEntry) as GameObject).GetComponent<MenuGarageEntryView>();
				_garageEntry.transform.parent	= _middleRegionFit.transform;
				// Garage and club both start at y -28 but with different z values.
				_garageEntry.transform.localPosition	= new Vector3(0,-28,-1);
			}
			return	_garageEntry;
		}
	}

	public	MenuClubEntryView	clubEntry
	{
		get
		{
			if(_clubEntry == null)
			{
				_clubEntry	= (Instantiate(PrefabClubEntry) as GameObject).GetComponent<MenuClubEntryView>();
				_clubEntry.transform.parent	= _middleRegionFit.transform;
				_clubEntry.transform.localPosition	= new Vector3(0,-28,-2);
			}
			return	_clubEntry;
		}
	}

	public	MenuShopEntryView	shopEntry
	{
		get
		{
			if(_shopEntry == null)
			{
				_shopEntry	= (Instantiate(PrefabShopEntry) as GameObject).GetComponent<MenuShopEntryView>();
				_shopEntry.transform.parent	= _middleRegionFit.transform;
			}
			return	_shopEntry;
		}
	}

	public void	Show()
	{
		gameObject.SetActive(true);
		// x -329 is the shown position and Hide slides to -550; iTween calls OnShowEnd by name
		// when the slide ends.
		iTween.MoveTo	(gameObject,iTween.Hash("islocal",true,"position",new Vector3(-329,0,-25),"time",0.5f,"oncomplete","OnShowEnd"));
	}

	private void OnShowEnd()
	{
		// Uses the field directly, so the shop entry must already have been created through
		// shopEntry.
		_shopEntry.UpdateClipBounds();
	}

	public void	Hide()
	{
		iTween.MoveTo	(gameObject,iTween.Hash("islocal",true,"position",new Vector3(-550,0,-25),"time",0.5f,"oncomplete","OnHideComplete"));
	}

	private void OnHideComplete()
	{
		// Deactivated only after the slide-out finishes, so the animation still plays.
		gameObject.SetActive(false);
	}
}

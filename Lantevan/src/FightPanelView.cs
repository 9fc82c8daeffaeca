using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceChallenge;

/// <summary>
/// This panel owns the ongoing duel rows. fightItemList keeps the same items as the container, so
/// every add and remove has to update both.
/// </summary>
public class FightPanelView : MonoBehaviour
{
	/// <summary>
	/// The fight item prefab.
	/// </summary>
	public GameObject PrefabFightItem;
	public UIPortraitListDefaultController fightList;
	public ScrollBarView scrollBar;
	
	/// <summary>
	/// The fight item list.
	/// </summary>
	private List<FightItemView> fightItemList = new List<FightItemView>();
	
	/// <summary>
	/// The number to increase range for test data of fight item.
	/// </summary>
	int nameNum = 1;
	
	/// <summary>
	/// The count in list.
	/// </summary>
	int count = 0;
	
	void Awake()
	{
	  // Rows taken out of the container are destroyed here. RemoveItem does not destroy them, so
	  // this handler is what frees them.
	  fightList.container.delegateOnChildRemoved += OnContainerItemRemoved;
	}
	
	void OnDestroy()
	{
	  // This null check guards against the container being gone already when the panel is
	  // destroyed.
	  if (fightList.container != null)
	  {
	    fightList.container.delegateOnChildRemoved -= OnContainerItemRemoved;
	  }
	}
	
	/// <summary>
	/// Destroy the container item when item removed.
	/// </summary>
	/// <param name="item">Item.</param>
	private void OnContainerItemRemoved(UIContainerItem item)
	{
	  Destroy(item.gameObject);
	}
	
	/// <summary>
	/// Show FightPanelView.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		
		// Each time the panel is shown, every row's countdown is restarted from the server's rest
		// time for that challenge.
		for (int i = fightItemList.Count - 1; i >= 0; i--)
		{
			FightItemView item = fightItemList[i];
			item.StartTimeCount(ChallengeController.GetRestTime(item.ChallengeDetailID), 
				() => 
		        {
		          //nothing happens for now
		        });
		}
		
		// Touch clip bounds are refreshed after the panel is activated, because the rows may have
		// moved while it was hidden.
		fightList.container.UpdateChildrensTouchClipBounds();
	}
	
	/// <summary>
	/// Hide FightPanelView.
	/// </summary>
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Add one fight item and add to list.
	/// </summary>
	private void AddFightItem()
	{
		FightItemView item = ((GameObject)Instantiate(PrefabFightItem)).GetComponent<FightItemView>();
		item.transform.parent = transform;
		item.transform.localPosition = new Vector3(0, 0, 0);
		item.MyName = "BBD" + nameNum;
		fightItemList.Add(item);
		nameNum++;
		
		count++;
    	
    	LayoutItemForAdd(item, 0);
	}
	
	/// <summary>
	/// Add by challengeDetail.
	/// </summary>
	/// <param name="cd">Cd.</param>
	private void AddFightItem(ChallengeDetail cd, int index)
	{
		FightItemView item = ((GameObject)Instantiate(PrefabFightItem)).GetComponent<FightItemView>();
		item.transform.parent = transform;
		item.transform.localPosition = new Vector3(0, 0, 0);
		
		item.ChallengeDetailID = cd.id;
		item.MyName = cd.myInfo.nickName;
		item.MyLevel = cd.myInfo.level;
		
		// FindCarByID returns null for a car id it does not know; the row then has no car shown.
		CarDataObject myCD = GameConfig.FindCarByID(cd.myInfo.carID);
		if (myCD != null)
		{
			item.CarBrand = myCD.brands;
			item.CarType = myCD.types;
		}
		item.OppName = cd.yourInfo.nickName;
		item.OppLevel = cd.yourInfo.level;
	
		// count goes up here but is set back to the list size on remove. Both values stay equal
		// only while every add also adds to the list.
		count++;
		fightItemList.Add(item);
		LayoutItemForAdd(item, index);
	}
	
	/// <summary>
	/// Removes the fight item, find in the list if exist.
	/// </summary>
	/// <param name="cd">Cd.</param>
	private void RemoveFightItem(ChallengeDetail cd)
	{
		// The loop breaks right after removing, because changing the list during a foreach would
		// throw on the next step.
		foreach (FightItemView fightItem in fightItemList)
		{
			if (fightItem.ChallengeDetailID == cd.id)
			{
				RemoveFightItem(fightItem);
				break;
			}
		}
	}
	
	/// <summary>
	/// Removes the fight item by FightItemView.
	/// </summary>
	/// <param name="item">Item.</param>
	private void RemoveFightItem(FightItemView item)
	{
		fightItemList.Remove(item);
		fightList.container.RemoveItem(item);
		count = fightItemList.Count;
	}
	
	/// <summary>
	/// Layouts the item for add.
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="index">Index.</param>
	private void LayoutItemForAdd(FightItemView item, int index)
	{
		// Items are reparented from this panel to the list node, and z is set to 9 so they sit
		// behind the foreground.
		item.transform.parent = fightList.transform;
		item.transform.localPosition = new Vector3(0f, 0f, 9f);
	    // The ZGreater shader is applied to the whole subtree. Children without ChangeShaderTo are
	    // skipped silently.
	    item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		fightList.container.AddItem(item, index);
	}
}

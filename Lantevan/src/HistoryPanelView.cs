/*
 * Holds the history rows in a UIPortraitListDefaultController and builds each row from a
 * ChallengeDetail. Awake subscribes to the container's child-removed event so removed rows get
 * destroyed. When the list starts moving, it broadcasts NotifyTouchUp to every child, so pressed
 * buttons get a release. OnResultReceived adds a row at index 0 and syncs unread state through
 * UnreadMessageController only while the panel is active; Show and Hide sync as well. Every new
 * row passes through LayoutItemForAdd, which reparents it under the list, switches its shader and
 * adds it to the container at the given index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using Lantevan.JallaBex.Protocol.Common;

public class HistoryPanelView : MonoBehaviour
{
  public GameObject PrefabHistoryItem;
  public UIPortraitListDefaultController historyList;
  public ScrollBarView scrollBar;
	
  /// <summary>
  /// The history item list.
  /// </summary>
  private List<HistoryItemView> historyItemList = new List<HistoryItemView>();
	
  /// <summary>
  /// The number to increase range for test data of history item.
  /// </summary>
  int nameNum = 1;
	
  /// <summary>
  /// The count in list.
  /// </summary>
  int count = 0;
  
  /// <summary>
  /// Total amount in list.
  /// </summary>
  int total;
	
  void Awake()
  {
    historyList.container.delegateOnChildRemoved += OnContainerItemRemoved;
    // When a drag begins, rows whose buttons went down can forward a release to them, so a scroll
    // does not leave a button pressed.
    historyList.delegateOnMoveStart += (touch) =>
    {
     for (int i = 0; i < historyList.container.Count; i++)
     {
      historyList.container[i].BroadcastMessage("NotifyTouchUp", touch);
      }
    };
  }
  
  void OnDestroy()
  {
    historyList.container.delegateOnChildRemoved -= OnContainerItemRemoved;
  }
  
  /// <summary>
  /// Bother with result data received.
  /// </summary>
  /// <param name="cd">Cd.</param>
  private void OnResultReceived(ChallengeDetail cd)
  {
    AddHistoryItem(cd,0);
    // While the panel is hidden the sync is deferred, and Show performs it when the panel opens.
    if (gameObject.activeInHierarchy){
      UnreadMessageController.SyncChallengeResult();
    }
  }

	
  /// <summary>
  /// Destroy the container item when item removed.
  /// </summary>
  /// <param name="item">Item.</param>
  private void OnContainerItemRemoved(UIContainerItem item)
  {
    // Destroy defers the removal to the end of the frame, so the object still exists while the
    // container's removal callback runs.
    Destroy(item.gameObject);
  }
	
  /// <summary>
  /// Show HistoryPanelView.
  /// </summary>
  public void Show()
  {
   gameObject.SetActive(true);
	
   historyList.container.UpdateChildrensTouchClipBounds();
   UnreadMessageController.SyncChallengeResult();
  }
	
  /// <summary>
  /// Hide HistoryPanelView.
  /// </summary>
  public void Hide()
  {
    gameObject.SetActive(false);
    UnreadMessageController.SyncChallengeResult();
  }
	
  /// <summary>
  /// Add one history.
  /// </summary>
  private void AddHistoryItem()
  {
    HistoryItemView item = ((GameObject)Instantiate(PrefabHistoryItem)).GetComponent<HistoryItemView>();
    item.transform.parent = transform;
    item.transform.localPosition = new Vector3(0, 0, 0);
    
    // nameNum keeps the generated names distinct; the third call yields Winner3 and Loser3.
    item.me.MyName = "Winner" + nameNum;
    item.opp.MyName = "Loser" + nameNum;
    
    // Here the revenge button removes its own row from both the list and the container.
    item.SetRevengeEvent(() => 
	        {
	          RemoveHistoryItem(item);
	        });
    
    nameNum++;
    count++;
    
    LayoutItemForAdd(item, 0);
  }
	
  /// <summary>
  /// Adds the history item by challengeDetail.
  /// </summary>
  /// <param name="cd">Cd.</param>
  private void AddHistoryItem(ChallengeDetail cd, int indexId)
  {
    ChallengeDetail myDetail = cd;
    HistoryItemView item = ((GameObject)Instantiate(PrefabHistoryItem)).GetComponent<HistoryItemView>();
    item.transform.parent = transform;
    item.transform.localPosition = new Vector3(0f, 0f, 0f);

    ChallengeUser me = null, other = null;
    PVPAward award = null;
    int myScore = 0, otherScore = 0;
    // The detail's my and your sides are not tied to the local user: whichever side's id equals
    // UserProfile.UserId is treated as me, and its reward, score and result are used.
    if (myDetail.myInfo.id == UserProfile.UserId)
    {
      me = myDetail.myInfo;
      other = myDetail.yourInfo;
      award = myDetail.myReward;
      myScore = myDetail.myScore;
      
      otherScore = myDetail.yourScore;
      item.SetWinner = myDetail.myResult == Lantevan.Jallabex.Protocol.Race.MathResult.WIN ;
    }
    else if (myDetail.yourInfo.id == UserProfile.UserId)
    {
      me = myDetail.yourInfo;
      other = myDetail.myInfo;
      award = myDetail.yourReward;
      myScore = myDetail.yourScore;
      otherScore = myDetail.myScore;
      item.SetWinner = myDetail.yourResult == Lantevan.Jallabex.Protocol.Race.MathResult.WIN ;
    }
	
    // me and other stay null only when neither id matched, and these blocks are then skipped.
    if (other != null)
    {
      item.opp.MyName = other.nickName;
      CarDataObject myCD = GameConfig.FindCarByID(other.carID);
      if (myCD != null)
      {
        item.opp.CarBrand = myCD.brands;
        item.opp.CarType = myCD.types;
      }
      item.opp.MyScore = otherScore;
      // challengeTime is divided by 1000 before display; 12345 becomes 12.345, which
      // HistoryUserBox.Time splits into digits.
      item.opp.Time = other.challengeTime / 1000f;
    }
	  
    if (me != null)
    {
      item.me.MyName = me.nickName;
      CarDataObject otherCD = GameConfig.FindCarByID(me.carID);
      if (otherCD != null)
      {
        item.me.CarBrand = otherCD.brands;
        item.me.CarType = otherCD.types;
      }
      item.me.MyScore = myScore;
      item.me.Time = me.challengeTime / 1000f;
    }
	  
    item.Dollar = PVPData.GetTotalDollar(award);
    item.Cash = award.cash;
    item.Glory = award.glory;
    
    // A replay is offered only when both animation fields are present; otherwise the replay button
    // is hidden and no replay handler is set.
    if (myDetail.animationId == null || myDetail.animationData == null)
    {
      item.IsWonderful = false;
    }
    else
    {
      item.SetReplayEvent(() => 
            {
              // The lambda captures myDetail, so a later tap replays this row's detail.
              ChallengeController.ToReplay(myDetail);
            });
    }
    
    // Rows built from data get an empty revenge handler.
    item.SetRevengeEvent(() => 
        {
          //nothing to do for now
        });
    
    count++;
    
    historyItemList.Add(item);
    LayoutItemForAdd(item, indexId);
  }
	
  /// <summary>
  /// Removes the history item by HistoryItemView.
  /// </summary>
  /// <param name="item">Item.</param>
  private void RemoveHistoryItem(HistoryItemView item)
  {
    historyItemList.Remove(item);
    historyList.container.RemoveItem(item);
    count = historyItemList.Count;
  }
	
  /// <summary>
  /// Layouts the item for add.
  /// </summary>
  /// <param name="item">Item.</param>
  /// <param name="index">Index.</param>
  private void LayoutItemForAdd(HistoryItemView item, int index)
  {
    item.transform.parent = historyList.transform;
    item.transform.localPosition = new Vector3(0f, 0f, 9f);
    // The shader change is broadcast to the whole row; DontRequireReceiver keeps children without
    // ChangeShaderTo from logging an error.
    item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
    historyList.container.AddItem(item, index);
  }
}

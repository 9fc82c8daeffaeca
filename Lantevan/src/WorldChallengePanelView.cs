/*
 * Switches which pair of lists, players and history, is visible, and fills them from prefabs. The
 * nested list classes each hold a list controller and an item prefab. A new item is instantiated,
 * parented under the list's transform and then added to the list's container.
 */
using System;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceChallenge;

/// <summary>
/// The world map's challenge panel: friends or world players to fight, and each side's history.
/// </summary>
public class WorldChallengePanelView : MonoBehaviour
{
    [Serializable]
    public class ChallengeList
    {
        public UIPortraitListDefaultController list;
        public GameObject PrefabItem;

        public ChallengeInfoItemView AddChallengeInfoItem(SimpleChallegeBean user, ChallengeInfoItemView.Status status)
        {
            // PrefabItem must carry a ChallengeInfoItemView component, because Setup is called on
            // what GetComponent returns.
            var item = (UnityEngine.Object.Instantiate(PrefabItem) as GameObject).GetComponent<ChallengeInfoItemView>();
            item.transform.parent = list.transform;
            item.Setup(user, status);
            list.container.AddItem(item);
            return item;
        }
    }

    [Serializable]
    public class HistoryList
    {
        public UIPortraitListDefaultController list;
        public GameObject PrefabItem;

        public void AddWorldHistoryItem(ChallengeDetail detail)
        {
            var item = (UnityEngine.Object.Instantiate(PrefabItem) as GameObject).GetComponent<WorldHistoryItemView>();
            item.transform.parent = list.transform;
            // The lambda captures this call's detail, so each item opens the history entry it was
            // built for.
            item.SetSelectEvent(() => ChallengeController.OpenHistory(detail));
            list.container.AddItem(item);
        }
    }

    public ChallengeList _friends;
    public ChallengeList _enemies;
    public HistoryList _friendHistory;
    public HistoryList _challengeHistory;

    /// <summary>
    /// Shows the world players and their history, or with isWorld false the friends'.
    /// </summary>
    public void Show(bool isWorld)
    {
        gameObject.SetActive(true);
        // The two pairs are always set to opposite states. With isWorld true the enemies and
        // challenge history show, and the friends and friend history are hidden. With isWorld
        // false it is the reverse.
        _enemies.list.gameObject.SetActive(isWorld);
        _challengeHistory.list.gameObject.SetActive(isWorld);
        _friends.list.gameObject.SetActive(!isWorld);
        _friendHistory.list.gameObject.SetActive(!isWorld);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

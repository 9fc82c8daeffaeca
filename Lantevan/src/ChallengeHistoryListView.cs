/*
 * Builds a scrollable list of ChallengeHistoryItemView rows from ChallengeDetail records. AddItem
 * fills a row from the local player's side and attaches a click that opens the record and marks
 * the row read. It then hands the row to the list container. When the container removes a child,
 * the child-removed callback destroys that row's GameObject. When the list starts moving, every
 * row gets NotifyTouchUp so that a pressed row is released.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using UnityEngine;

public class ChallengeHistoryListView : MonoBehaviour
{
	private void Awake()
	{
		this.list.container.delegateOnChildRemoved += this.OnContainerItemRemoved;
		// DontRequireReceiver keeps rows without a NotifyTouchUp handler from raising an error.
		this.list.delegateOnMoveStart += delegate(TouchWrapper touch)
		{
			int i = 0;
			while (i < this.list.container.Count)
			{
				this.list.container[i].BroadcastMessage("NotifyTouchUp", touch, SendMessageOptions.DontRequireReceiver);
				i++;
			}
		};
	}

	private void OnContainerItemRemoved(UIContainerItem e)
	{
		// The container only reports the removal; destroying the row's GameObject happens here.
		UnityEngine.Object.Destroy(e.gameObject);
	}

	public void AddItem(ChallengeDetail detail)
	{
		ChallengeHistoryItemView challengeHistoryItemView = (UnityEngine.Object.Instantiate(this.PrefabChallengeHistoryItem) as GameObject).GetComponent<ChallengeHistoryItemView>();
		challengeHistoryItemView.transform.parent = base.transform;
		challengeHistoryItemView.transform.localPosition = new Vector3(0f, 0f, 0f);
		challengeHistoryItemView.isRead = false;
		// The counter starts at zero, so the label counts from the moment the row is created,
		// starting at "0s ago".
		challengeHistoryItemView.StartTimeCount(new TimeSpan(0, 0, 0));
		// When the local player is the challenger, the row shows the target and uses the
		// challenger-side result and scoreGained; otherwise it shows the challenger and uses the
		// target-side result and targetScore.
		if (detail.challenger.playerId == UserProfile.playerId)
		{
			challengeHistoryItemView.avatar.SetAvatarID((int)detail.targetAvatar.avatarId, detail.targetAvatar.playerId, detail.targetAvatar.playerTitle);
			challengeHistoryItemView.playerName = detail.targetAvatar.playerName;
			challengeHistoryItemView.isWin = (detail.challengerResult == MathResult.WIN);
			challengeHistoryItemView.scoreGained = detail.scoreGained.scoreChanged;
		}
		else
		{
			challengeHistoryItemView.avatar.SetAvatarID((int)detail.challenger.avatarId, detail.challenger.playerId, detail.challenger.playerTitle);
			challengeHistoryItemView.playerName = detail.challenger.playerName;
			challengeHistoryItemView.isWin = (detail.targetResult == MathResult.WIN);
			challengeHistoryItemView.scoreGained = detail.targetScore.scoreChanged;
		}
		// The closure captures this row and its own detail, so each click opens the matching
		// record.
		challengeHistoryItemView.SetClickEvent(delegate
		{
			ChallengeController.OpenHistory(detail);
			challengeHistoryItemView.isRead = true;
		});
		this.items.Add(challengeHistoryItemView);
		this.LayoutItemForAdd(challengeHistoryItemView);
	}

	private void LayoutItemForAdd(ChallengeHistoryItemView item)
	{
		item.transform.parent = this.list.transform;
		item.transform.localPosition = new Vector3(0f, 0f, 9f);
		// Every component under the row that handles ChangeShaderTo switches to the named shader
		// before the row enters the container.
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		this.list.container.AddItem(item);
	}

	private void RemoveItem(ChallengeHistoryItemView item)
	{
		this.items.Remove(item);
		this.list.container.RemoveItem(item);
	}

	public void RemoveAll()
	{
		this.items.Clear();
		this.list.container.RemoveAll();
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		// Touch clip bounds are recomputed each time the list becomes visible.
		this.list.container.UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	[SerializeField]
	private GameObject PrefabChallengeHistoryItem;

	public UIPortraitListDefaultController list;

	private List<ChallengeHistoryItemView> items = new List<ChallengeHistoryItemView>();
}

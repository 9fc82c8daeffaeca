/*
 * Manages a scrollable list of DefenseItemView rows for incoming challenges. Each row is created
 * from a prefab, parented under the list and switched to another shader. It is then inserted into
 * the container at a given rank. Removal updates both the local items list and the container,
 * whose child-removed callback destroys the row's GameObject. The parameterless AddDefenseItem
 * builds a row named "BBD" plus a counter, and that row's Accept button removes it.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using UnityEngine;

public class DefensePanelView : MonoBehaviour
{
	private void Awake()
	{
		this.defenseList.container.delegateOnChildRemoved += this.OnContainerItemRemoved;
		this.defenseList.delegateOnMoveStart += delegate(TouchWrapper touch)
		{
			int i = 0;
			while (i < this.defenseList.container.Count)
			{
				// This uses the default broadcast option, which requires a NotifyTouchUp receiver
				// under each row; DefenseItemView provides one.
				this.defenseList.container[i].BroadcastMessage("NotifyTouchUp", touch);
				i++;
			}
		};
	}

	private void OnDestroy()
	{
		// Removing the handler stops the container from calling back into this destroyed panel.
		this.defenseList.container.delegateOnChildRemoved -= this.OnContainerItemRemoved;
	}

	private void OnChallengeReceived(ChallengeDetail detail)
	{
	}

	private void OnContainerItemRemoved(UIContainerItem e)
	{
		UnityEngine.Object.Destroy(e.gameObject);
	}

	public void Show()
	{
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	private void AddDefenseItem()
	{
		DefenseItemView defenseItemView = (UnityEngine.Object.Instantiate(this.PrefabDefenseItem) as GameObject).GetComponent<DefenseItemView>();
		defenseItemView.transform.parent = base.transform;
		defenseItemView.transform.localPosition = new Vector3(0f, 0f, 0f);
		defenseItemView.playerName = "BBD" + this.bbdCount;
		defenseItemView.SetAcceptEvent(delegate
		{
			this.RemoveDefenseItem(defenseItemView);
		});
		// bbdCount yields names BBD1, BBD2 and so on; numOfDefenses, once incremented, becomes the
		// insertion rank, so the first such row goes in at rank 1.
		this.bbdCount++;
		this.numOfDefenses++;
		this.items.Add(defenseItemView);
		this.LayoutItemForAdd(defenseItemView, this.numOfDefenses);
	}

	private DefenseItemView AddDefenseItem(ChallengeDetail detail, int rank)
	{
		DefenseItemView defenseItemView = (UnityEngine.Object.Instantiate(this.PrefabDefenseItem) as GameObject).GetComponent<DefenseItemView>();
		defenseItemView.transform.parent = base.transform;
		defenseItemView.transform.localPosition = new Vector3(0f, 0f, 0f);
		defenseItemView.playerName = detail.challenger.playerName;
		defenseItemView.challengeId = detail.challengeId;
		// Brand and type come from the car config entry that matches the challenger's car
		// prototype id.
		CarDataObject carDataObject = GameConfig.instance.cars.FindByID((int)detail.challenger.carPrototypeId);
		defenseItemView.carType = carDataObject.types;
		defenseItemView.carBrand = carDataObject.brands;
		defenseItemView.SetAcceptEvent(delegate
		{
		});
		defenseItemView.SetGiveUpEvent(delegate
		{
		});
		// numOfDefenses counts rows here, while the caller's rank decides the position.
		this.numOfDefenses++;
		this.items.Add(defenseItemView);
		this.LayoutItemForAdd(defenseItemView, rank);
		return defenseItemView;
	}

	private void RemoveDefenseItem(ChallengeDetail detail)
	{
		for (int i = 0; i < this.items.Count; i++)
		{
			// Rows are matched by challengeId string equality, and only the first match is
			// removed.
			if (this.items[i].challengeId == detail.challengeId)
			{
				this.RemoveDefenseItem(this.items[i]);
				return;
			}
		}
	}

	private void RemoveDefenseItem(DefenseItemView item)
	{
		this.items.Remove(item);
		this.defenseList.container.RemoveItem(item);
		// The count is resynced from the items list after each removal.
		this.numOfDefenses = this.items.Count;
		if (base.gameObject.activeInHierarchy)
		{
		}
	}

	private void LayoutItemForAdd(DefenseItemView item, int rank)
	{
		item.transform.parent = this.defenseList.transform;
		item.transform.localPosition = new Vector3(0f, 0f, 9f);
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		// The container places the row according to the given rank.
		this.defenseList.container.AddItem(item, rank);
	}

	public GameObject PrefabDefenseItem;

	public UIPortraitListDefaultController defenseList;

	public ScrollBarView scrollBar;

	private List<DefenseItemView> items = new List<DefenseItemView>();

	private int bbdCount = 1;

	private int numOfDefenses;

	private int num;
}

/*
 * Drives the club favors panel by subscribing to ClubFavorController's static update events,
 * requesting data whenever the panel is shown, and turning each response into UI. Your own needs
 * are rebuilt one item per frame by a coroutine. Clubmate needs fill a fixed pool of slots. A
 * network circle is shown before each request and hidden again when the mates list arrives.
 */
using UnityEngine;
using System;
using System.Collections;
using Lantevan.Jallabex.Protocol.GuildHelp;
using Lantevan.JallaBex.Protocol.Common;

public class ClubSocialFavorsPanelControl : MonoBehaviour
{
	public ClubSocialFavorsPanelView favorsPanel { get { return GetComponent< ClubSocialFavorsPanelView >(); } }

	/// <summary>
	/// Both record flags and the award are reset to zero before any data arrives, and only then are
	/// the controller events hooked.
	/// </summary>
	private void Awake()
	{
		favorsPanel.myNeedsHasRecord = false;
		favorsPanel.clubmateNeedsHasRecord = false;
		favorsPanel.SetAward(AwardType.Dollor, 0);

		ClubFavorController.delegateOnUpdateMyHelpList += OnUpdateMyHelpList;
		ClubFavorController.delegateOnUpdateMatesHelpList += OnUpdateMatesHelpList;
		favorsPanel.onShow += OnShow;
		// A help click shows the circle and disables the button before calling GiveHelp, and
		// OnUpdateMatesHelpList hides the circle again.
		favorsPanel.SetHelpEvent(() => {
			favorsPanel.networkCircle.Show();
			favorsPanel.helpBtnEnable = false;
			ClubFavorController.GiveHelp();
		});
	}

	private void OnDestroy()
	{
		// The controller events are static, so without unsubscribing they would keep calling into
		// this destroyed component.
		ClubFavorController.delegateOnUpdateMyHelpList -= OnUpdateMyHelpList;
		ClubFavorController.delegateOnUpdateMatesHelpList -= OnUpdateMatesHelpList;
		if (favorsPanel != null) {
			favorsPanel.onShow -= OnShow;
		}
	}

	private void OnUpdateMyHelpList(RspGuildHelpList rsp)
	{
		favorsPanel.myNeedsHasRecord = rsp.MyNeeds.Count>0;
		// The record flag is updated even while hidden, but the list is only rebuilt when the
		// object is active, since Unity cannot start a coroutine on an inactive object.
		if(!gameObject.activeInHierarchy) {
			return;
		}
		// Any earlier rebuild still running is stopped first, so that two lists are never added to
		// the panel at once.
		StopAllCoroutines();
		StartCoroutine(RoutineGenerateMyNeedsItem(rsp));
	}
	private IEnumerator RoutineGenerateMyNeedsItem(RspGuildHelpList rsp)
	{
		favorsPanel.RemoveMyNeedsItems();
		int idx = 0;
		for (int i=0; i<rsp.MyNeeds.Count; ++i)
		{
			favorsPanel.AddMyNeedsItem(rsp.MyNeeds[i]);
			// idx is always 0 at this check, so the routine yields after every item: three needs
			// take three frames before the clip bounds update.
			if(idx++ == 0) { idx=0; yield return 0; }
		}
		favorsPanel.UpdateChildrensTouchClipBounds();
	}

	private void OnUpdateMatesHelpList(System.Collections.Generic.List<StoreGuildHelpBean> matesList, int totalAwardCash)
	{
		favorsPanel.networkCircle.Hide();
		favorsPanel.clubmateNeedsHasRecord = matesList.Count > 0;
		favorsPanel.SetAward(AwardType.Dollor, totalAwardCash);

		// Every pooled slot is visited, slots past matesList.Count are hidden, and mates beyond
		// mateNeedsCapacity get no slot.
		for (int i = 0; i < favorsPanel.mateNeedsCapacity; ++i) {
			var it = favorsPanel.GetClubmateNeedsItemAtIndex(i);
			if(i < matesList.Count) {
				var bean = matesList[i];
				var carData = GameConfig.FindCarByID(bean.CarType);
				it.avatar.SetAvatarID((int)bean.AvatarId, bean.SimpleBean.UserId, bean.AvatarUrl, false);
				it.playerName = bean.UserName;
				it.carAssembly = bean.SimpleBean.Assembly;
				it.SetCarAssemblyHelpTimes(bean.FinishCnt, bean.TotalCnt);
				// DestLevel is shifted down by one, so a DestLevel of 3 lights two stage stars.
				it.currentCarAssemblyStage = bean.SimpleBean.DestLevel - 1;
				if(carData != null) {
					it.carLogoName = carData.logoName;
					it.carName = carData.shortName;
				}
				it.isVisible = true;
			} else {
				it.isVisible = false;
			}
		}
	}

	private void OnShow()
	{
		ClubFavorController.ShowFavor();
		Refresh();
	}

	private void Refresh()
	{
		favorsPanel.networkCircle.Show();
		ClubFavorController.LoadFavorPanel();
	}
}

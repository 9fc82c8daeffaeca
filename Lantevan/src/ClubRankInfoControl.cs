/*
 * Fills a club info panel when a club is picked in the ranking and gates the join button. It
 * subscribes to ClubEvent.onClubSelectedInRank in Awake and removes the handler in OnDestroy, so
 * the pair must stay matched.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubRankInfoControl : MonoBehaviour {

	private void Awake(){
		ClubEvent.onClubSelectedInRank += SetClubInfoPanel;
	}

	private void OnDestroy(){
		ClubEvent.onClubSelectedInRank -= SetClubInfoPanel;
	}

	/// <summary>
	/// Looked up with GetComponent on every access, so it needs that component on the same
	/// GameObject.
	/// </summary>
	public ClubSocialRankClubInfoPanelView view{
		get{
			return GetComponent<ClubSocialRankClubInfoPanelView>();
		}
	}
	public void Setup(){
		view.hasClub = ClubData.myClub.hasClub;
	}

	private void SetClubInfoPanel(GuildInfo info){
		view.clubLogoID = info.LogoId;
		view.clubName = info.GuildName;
		view.clubLeaderName =info.GuildOwnerName;
		view.limitGloryView.reputationLevel = info.BaseRepuLevel;
		view.isClubNeedVerify = info.NeedPermit;
		view.clubBulltin = info.Proclaim;
		// The handler captures this info, so a join uses the club shown when the handler was set.
		view.SetJoinEvent(()=>{
			if(info.GuildID <= 0){
				Debug.LogError("GuildID is invaild");
				return;
			}
			if(ClubData.myClub.hasClub){
				ShowWarningDialog(StringConfig.GetString("DialogHaveBeenInClub"));
				return;
			}
			// The reputation check compares tier first, then level within the same tier. A club at
			// tier 2 level 5 blocks a user at tier 2 level 3, but allows a user at tier 3.
			if(info.BaseRepuLevel.Tier > UserProfile.bestReputationLevel.Tier){
				ShowWarningDialog(StringConfig.GetString("TipsJoinClubMatch"));
				return;
			}
			if(info.BaseRepuLevel.Tier == UserProfile.bestReputationLevel.Tier && info.BaseRepuLevel.Level > UserProfile.bestReputationLevel.Level){
				ShowWarningDialog(StringConfig.GetString("TipsJoinClubMatch"));
				return;
			}
			ClubController.JoinClub(info.GuildID);
		});
	}
	/// <summary>
	/// Shows a warning dialog that has only an OK button.
	/// </summary>
	private void ShowWarningDialog(string des){
		WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
		WarningDialogSetting setting = new WarningDialogSetting();
		setting.warning = des;
		setting.isOnlyOk = true;
		dialog.Setup(setting);
		dialog.Show();
	}
}

using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The race level's end page. It keeps the race's result delegate as the processing handlers get
/// it; at the final end it raises EndPageController.Show and shows the result page, whose next
/// button runs the delegate's onNext when a binding set one, else goes back to the scene the race
/// was started from. The tutorial's race ends on the story end view, which moves the tutorial on
/// itself; the approach race leaves through its own reward dialog.
/// </summary>
public class RacingEndPageControl : MonoBehaviour
{
	private RacingResultDelegate _resultDelegate;

	void Awake()
	{
		RacingController.delegateOnProcessResult += OnProcessResult;
		RacingController.delegateOnEnd += OnEnd;
		if (RacingController.racingType == RacingType.Tutorial)
		{
			StoryRaceEndView.Load();
		}
	}

	void OnDestroy()
	{
		RacingController.delegateOnProcessResult -= OnProcessResult;
		RacingController.delegateOnEnd -= OnEnd;
	}

	void OnProcessResult(RacingResult result, RacingResultDelegate resultDelegate)
	{
		_resultDelegate = resultDelegate;
	}

	void OnEnd(RacingResult result)
	{
		if (RacingController.racingType == RacingType.Approach)
		{
			return;
		}
		EndPageController.Show(result);
		if (RacingController.racingType == RacingType.Tutorial)
		{
			return;
		}
		PVPEndPageView view = (Instantiate(UIPrefabManager.Load("Race/PVPEndPage")) as GameObject).GetComponent<PVPEndPageView>();
		PlayerInfo me = RacingController.myInfo, opp = RacingController.oppInfo;
		view.myName = me.displayName;
		view.myAvatar.SetAvatarID(me.avatarID, me.userID, me.avatarURL, me.isNPC);
		// A race alone (the taste race) has no opponent.
		if (opp != null)
		{
			view.oppName = opp.displayName;
			view.oppAvatar.SetAvatarID(opp.avatarID, opp.userID, opp.avatarURL, opp.isNPC);
		}
		view.isMeWin = result.status == RacingResult.Status.Win;
		if (result.totalGold > 0)
		{
			view.SetCurrencyAward(AwardType.Gold, result.totalGold, AwardType.Gold, 0);
		}
		else
		{
			view.SetCurrencyAward(AwardType.Dollor, result.totalDollor, AwardType.Dollor, 0);
		}
		view.SetPointAward(result.bonusReputation, 0);
		view.SetNextEvent(() =>
		{
			view.Hide();
			if (_resultDelegate.onNext != null)
			{
				_resultDelegate.onNext();
			}
			else
			{
				EndPageController.Back();
			}
		});
		view.Show();
	}
}

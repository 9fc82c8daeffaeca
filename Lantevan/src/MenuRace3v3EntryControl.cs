/*
 * Drives the 3v3 race card. Awake binds the lock hint, the card click and the first-place coin
 * reward. Setup shows the race status, the rank and a countdown to the next target time. When the
 * countdown ends, the status is recorded and fresh info is requested from the server, whose
 * callback calls Setup(true).
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

public class MenuRace3v3EntryControl : MonoBehaviour 
{
	/// <summary>
	/// Status seen just before the last server request; after the reply it decides whether the
	/// countdown is restarted.
	/// </summary>
	private RacingStatus 		_statusBeforeReq	= 	RacingStatus.Exit;

	public MenuRace3v3EntryView view
	{
		get
		{
			return GetComponent<MenuRace3v3EntryView>();
		}
		
	}
	
	void Awake()
	{
		view.SetLockMaskDownEvent(
			(TouchWrapper w)=>
			{
				HelpTip.Show(view.transform,StringConfig.GetString("3V3OpenTime"),w.position);
			});
		
		view.SetLockMaskUpEvent(()=>
			{
				HelpTip.Hide();
			});

		view.SetCardClickEvent(()=>
		{
			// Joining and Racing open the race page, and ToAward opens it at the rank page. Any
			// other status does nothing.
			if(Race3v3Data.racingInfo.raceStatus == RacingStatus.Joining || Race3v3Data.racingInfo.raceStatus == RacingStatus.Racing)
			{		
				Race3v3Util.Join(()=>{
					MenuDirector.ToPage(MenuDirector.PageType.Race3v3);
				});
			}
			else if(Race3v3Data.racingInfo.raceStatus == RacingStatus.ToAward)
			{
				Race3v3Util.Join(()=>
				{
					Race3v3Director.ResetStack(Race3v3Director.PageType.Rank);
					MenuDirector.ToPage(MenuDirector.PageType.Race3v3);
				});
			}
		});
		
		view.SetFirstReward(new RaceRewardWrapper(AwardType.IllegalCoin,Race3v3Data.racingInfo.GetRankAward(1,AwardType.IllegalCoin)));
	}
	
	void	OnEnable()
	{
		// With no racing info yet, Setup is skipped.
		if(Race3v3Data.racingInfo == null)
		{
			return;
		}
		else
		{
			Setup();
		}
	}
	
	public void Setup(bool isReqFromServer=false)
	{

		RacingInfoWarper racingInfo = Race3v3Data.racingInfo;
		view.racingStatus 			= racingInfo.raceStatus;
		// Rank comes from the base info when it is loaded, otherwise from the racing info.
		if(Race3v3Data.baseInfo == 	null)
		{
			view.currentRank			= racingInfo.myRank;
		}
		else
		{
			view.currentRank			= Race3v3Data.baseInfo.myInfo.playerInfo.rank;
		}

		// Time left until targetTime by the local clock; the view counts this down.
		TimeSpan span					= racingInfo.targetTime -  System.DateTime.Now;
		if(!isReqFromServer)
		{
			view.StartNormalTimeCount(span,()=>
			                           {
				_statusBeforeReq = Race3v3Data.racingInfo.raceStatus;
				Race3v3Data.racingInfo.ReqFromServer(true,()=>
				                                    {
					Setup(true);
				});
			});
		}
		else
		{
			// After a refresh the countdown restarts only if the status changed. Example: Joining
			// before the request and Racing after starts a new countdown, but Joining both times
			// leaves the card without one, so no further request is made.
			if(Race3v3Data.racingInfo.raceStatus != _statusBeforeReq)
			{
				view.StartNormalTimeCount(span,()=>
				                           {
					_statusBeforeReq = Race3v3Data.racingInfo.raceStatus;
					Race3v3Data.racingInfo.ReqFromServer(true,()=>
					{
						Setup(true);
					});
				});
			}
		}
	}
}

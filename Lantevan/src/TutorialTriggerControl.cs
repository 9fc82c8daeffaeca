/*
 * Registers the game's tutorial triggers with EventManager. Setup calls each TryAdd method, and
 * the new-user car upgrade and adjust triggers are added only when TutorialData.isNewUser is set.
 * Most TryAdd methods go through AddTrigger, which builds a TriggerEvent whose action activates
 * the step in TutorialData and registers it only if that step isn't completed. The caller then
 * fills in the condition lambda. Conditions poll the current scene, page and unlock state. Many
 * also wait for TutorialData.IsTutorialOver, and the 3v3 steps chain on earlier steps being
 * completed.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class TutorialTriggerControl
{

    #region for tutorial club

    /// <summary>
    /// These are assigned as eventTag on the ClubRank and ClubHelp triggers.
    /// </summary>
    public static string STRING_CLUB_RANK = "ClubRank";
    public static string STRING_CLUB_HELP = "ClubHelp";

    #endregion


    /// <summary>
    /// Each call creates and adds fresh TriggerEvent objects; nothing here checks what EventManager
    /// already holds.
    /// </summary>
    public static void Setup()
    {
        #region new user tutoril 
        //玩法介绍
        #region  for upgrade car
        if(TutorialData.isNewUser){
            TryAddUpgradeCarFirst();
            TryAddUpgradeCarSecond();
			TryAddAjustCar();
            TryAddUpgradeCar();
            TryAddUpgradeT2Car();
        }
        #endregion
		#endregion

		TryAddChangeCity();
		TryAddClubOpen();
		TryAddReputationEntrance();
		TryAddCashRankRace();
		
		#region for club 
		TryAddClubRank();
		TryAddClubHelp();
		#endregion

		TryAddPVPRace();
		TryAddRandomRace();
		TryAddTasteRace();
		TryAddEliminationRace();
		TryAddGoldRankRace();
		TryAddMaterialRankRace();

		#region 姘旂參
		TryAddMaterialGet();
		TryAddBlackShop();
		TryAddNitro();
		#endregion

		#region 鍒嗗紑
		TryAddDailyTask();
		TryAddMainTask();
		#endregion
		
		#region 涓汉
		TryAddPersonalRank();
		#endregion



		// 3v3 tutorial
		TryAddRace3v3();
        TryAddRace3v3Rank();
        TryAddRace3v3UpgradeCar();
        TryAddRace3v3OrderCar();
        TryAddRace3v3BuyTool();

	}

    /// <summary>
    /// Returns the trigger even when it isn't registered, so callers can always set its condition.
    /// Callers assign the condition after this returns, so at the moment of AddTriggerEvent the
    /// condition is still unset on the same object.
    /// </summary>
    private static TriggerEvent AddTrigger(TutorialTriggerStep step)
    {
        var trigger = new TriggerEvent();
        // The lambda captures step, so each trigger activates only its own step.
        trigger.action = () => {
            TutorialData.ActiveTrigger(step);
        };
        
        // The completion check runs once, at registration time; a step completed later stays
        // registered until EventManager drops it.
        if (!TutorialData.IsTriggerCompleted(step))
        {
            EventManager.AddTriggerEvent(trigger); 
        }        
        return trigger;
    }

    
    /// <summary>
    /// change city
    /// </summary>
    public static void TryAddChangeCity()
    {
        // Fires only after the main tutorial is over, on the main menu page, once some tier above
        // 0 is unlocked.
        TriggerEvent trigger = AddTrigger(TutorialTriggerStep.ChangeCity);
        trigger.condition = () =>
                {
                    if (!TutorialData.IsTutorialOver)
                    {
                        return false;
                    }
                    return SceneController.current == SceneController.Type.Menu &&
                        MenuDirector.currentPage == MenuDirector.PageType.Main 
                        && CareerData.maxUnlockTier.tier > 0;
                };
    }

    #region 濮氬嫠浠诲姟
    public static void TryAddDailyTask()
    {
        TriggerEvent trigger = AddTrigger(TutorialTriggerStep.DailyTask);
        
        // New users get a triggerCount of 2; everyone else keeps the TriggerEvent default.
        if (TutorialData.isNewUser)
        {
            trigger.triggerCount = 2;
        }

		trigger.condition = () => {
            if (!TutorialData.IsTutorialOver)
            {
                return false;
            }
			// Because && binds tighter than ||, the Career page counts only for new users, while
			// the Main page counts for everyone once daily tasks are open.
			return SceneController.current == SceneController.Type.Menu
                && TaskData.isDailyTaskOpen
                && (MenuDirector.currentPage == MenuDirector.PageType.Main ||
                    MenuDirector.currentPage == MenuDirector.PageType.Career && TutorialData.isNewUser);
		};
	}

    public static void TryAddMainTask()
    {
        // Same gating as the daily task, but only on the Main page and only once main tasks are
        // open.
        var trigger = AddTrigger(TutorialTriggerStep.MainTask);
        trigger.condition = () =>
                {
                    if (!TutorialData.IsTutorialOver)
                    {
                        return false;
                    }
                    return SceneController.current == SceneController.Type.Menu &&
                    MenuDirector.currentPage == MenuDirector.PageType.Main &&
                        TaskData.isMainTaskOpen;
                };
    }
    #endregion

    #region personal rank
    /// <summary>
    /// 个人排行
    /// </summary>
    public static void TryAddPersonalRank()
    {
        // Uses exactly the same condition as ChangeCity and ReputationEnter, so these steps become
        // eligible together.
        var trigger = AddTrigger(TutorialTriggerStep.PersonalRankEnter);
        trigger.condition = () =>
        {
            if (!TutorialData.IsTutorialOver)
            {
                return false;
            }
            return SceneController.current == SceneController.Type.Menu &&
                MenuDirector.currentPage == MenuDirector.PageType.Main &&
                CareerData.maxUnlockTier.tier > 0;
        };
    }
    /// <summary>
    /// 声望入口
    /// </summary>
    public static void TryAddReputationEntrance()
    {
        // Eligible under the same condition as PersonalRankEnter.
        var trigger = AddTrigger(TutorialTriggerStep.ReputationEnter);
        trigger.condition = () =>
        {
            if (!TutorialData.IsTutorialOver)
            {
                return false;
            }
            return SceneController.current == SceneController.Type.Menu &&
                MenuDirector.currentPage == MenuDirector.PageType.Main &&
                CareerData.maxUnlockTier.tier > 0;
        };
    }
    #endregion

    #region 姘旂參鍟嗗簵
    public static void TryAddBlackShop()
    {
        // Waits for the tutorial to end and for CareerUnlockData to report the black shop open.
        var trigger = AddTrigger(TutorialTriggerStep.BlackShop);
        trigger.condition = () =>
                {
                    if (!TutorialData.IsTutorialOver)
                    {
                        return false;
                    }
                    return SceneController.current == SceneController.Type.Menu &&
                        MenuDirector.currentPage == MenuDirector.PageType.Main &&
                        CareerUnlockData.isBlackShopOpen;
                };
    }
    #endregion

	#region 闅忔満濂栨睜

	public static void TryAddRandomRace()
	{
		// Has no IsTutorialOver check, so it can fire while the main tutorial is still running. It
		// asks the career data of the player's current tier, not the highest unlocked tier.
		TriggerEvent trigger = AddTrigger(TutorialTriggerStep.RandomRace);
		trigger.condition = () =>
        {
            return SceneController.current == SceneController.Type.Menu
                && MenuDirector.currentPage == MenuDirector.PageType.Career
                && CareerData.GetCareerInTier(UserProfile.currentTier).isRandomNPCUnlocked;
        };
	}
	#endregion

	#region 娴嬭瘯濂栨睜

	public static void TryAddTasteRace()
	{
		// Mirrors RandomRace, but checks the taste NPC unlock instead.
		TriggerEvent trigger = AddTrigger(TutorialTriggerStep.TasteRace);
        trigger.condition = () =>
        {
            return SceneController.current == SceneController.Type.Menu
                && MenuDirector.currentPage == MenuDirector.PageType.Career
                && CareerData.GetCareerInTier(UserProfile.currentTier).isTasteNPCUnlocked;
        };
    }
	#endregion

    #region 狩猎联赛

    #region 排行榜奖池
    //排行榜奖池
    public static void TryAddCashRankRace()
    {
        // Of the three rank race triggers, only this one also waits for IsTutorialOver.
        TriggerEvent trigger = AddTrigger(TutorialTriggerStep.DollarRankRace);
        trigger.condition = () =>
        {
            if (!TutorialData.IsTutorialOver)
            {
                return false;
            }
            
            return SceneController.current == SceneController.Type.Menu
                && MenuDirector.currentPage == MenuDirector.PageType.Main
                && LeagueData.Instance.CheckRankRaceUnlockdByAwardType(AwardType.Dollor);
        };
    }

    public static void TryAddGoldRankRace()
    {
        // Has no IsTutorialOver gate; it fires on the Main page once the gold-award rank race is
        // unlocked.
        var trigger = AddTrigger(TutorialTriggerStep.GoldRankRace);
        trigger.condition = () =>
        {
            return SceneController.current == SceneController.Type.Menu
                && MenuDirector.currentPage == MenuDirector.PageType.Main
                && LeagueData.Instance.CheckRankRaceUnlockdByAwardType(AwardType.Gold);
        };
    }

    public static void TryAddMaterialRankRace()
    {
        // Same as the gold rank race, keyed on the car-component award type.
        var trigger = AddTrigger(TutorialTriggerStep.MaterialRankRace);
        trigger.condition = () =>
        {
            return SceneController.current == SceneController.Type.Menu
                &&MenuDirector.currentPage == MenuDirector.PageType.Main
                && LeagueData.Instance.CheckRankRaceUnlockdByAwardType(AwardType.CarComponent);
        };
    }
    #endregion

    #region 淘汰赛任务
    public static void TryAddEliminationRace()
    {
        // Depends only on the menu Main page and LeagueData's elimination unlock.
        var trigger = AddTrigger(TutorialTriggerStep.EliminationRace);
        trigger.condition = () =>
        {
            return SceneController.current == SceneController.Type.Menu
                && MenuDirector.currentPage == MenuDirector.PageType.Main
                && LeagueData.Instance.isEliminationUnlocked;
        };
    }
    #endregion
    #endregion

    #region pvp
    // pvp
	public static void TryAddPVPRace()
	{
		// Fires on the Main page once PVPController reports PVP unlocked, with no tutorial-over
		// check.
		TriggerEvent trigger = AddTrigger(TutorialTriggerStep.PVP);
		trigger.condition = () =>
        {
            return SceneController.current == SceneController.Type.Menu 
                && MenuDirector.currentPage == MenuDirector.PageType.Main
                && PVPController.isPVPUnlocked;
        };
	}

    #endregion

    #region 姘旂參部分
    public static void TryAddMaterialGet()
    {
        // Three triggers share the MaterialGet step and all activate the same step. Each covers
        // one place the player may be after getting material: the Career menu page, the garage
        // entry page or the garage material page.
        TriggerEvent trigger1 = AddTrigger(TutorialTriggerStep.MaterialGet);
        trigger1.condition = () =>
        {
            return SceneController.current == SceneController.Type.Menu 
                && MenuDirector.currentPage == MenuDirector.PageType.Career
                && CareerUnlockData.hasGetMaterial;
        };

        TriggerEvent trigger2 = AddTrigger(TutorialTriggerStep.MaterialGet);
        trigger2.condition = () =>
        {
            return SceneController.current == SceneController.Type.Garage
                && GaragePageController.currentPage == GaragePageController.PageType.Entry
                && CareerUnlockData.hasGetMaterial;
        };

        TriggerEvent trigger3 = AddTrigger(TutorialTriggerStep.MaterialGet);
        trigger3.condition = () =>
        {
            return SceneController.current == SceneController.Type.Garage
                && GaragePageController.currentPage == GaragePageController.PageType.Material
                && CareerUnlockData.hasGetMaterial;
        };
    }
    #endregion


    #region 鏌滃瓙閮ㄥ垎

    #region 鍗囩骇姹借溅
    /// <summary>
    /// Built by hand rather than through AddTrigger, so triggerCount and condition are set before
    /// registration. The condition requires CareerUnlockData to flag this step as newly triggered,
    /// with the player on the garage entry or upgrade page or on the main menu page.
    /// </summary>
    public static void TryAddUpgradeCarFirst()
    {
		var trigger = new TriggerEvent();
        trigger.action = delegate
        {
            TutorialData.ActiveTrigger(TutorialTriggerStep.UpgradeCarFirst);
        };
        // triggerCount is 3 here, against 2 for the second upgrade step.
        trigger.triggerCount = 3;
        trigger.condition = () =>
                {
                    return CareerUnlockData.isNewTutorialTriggered(TutorialTriggerStep.UpgradeCarFirst)
                            && ((SceneController.current == SceneController.Type.Garage &&
                                (GaragePageController.currentPage == GaragePageController.PageType.Entry ||
                                    GaragePageController.currentPage == GaragePageController.PageType.Upgrade)) 
                                || (SceneController.current == SceneController.Type.Menu && 
                                   MenuDirector.currentPage == MenuDirector.PageType.Main));
                };
        if (!TutorialData.IsTriggerCompleted(TutorialTriggerStep.UpgradeCarFirst))
        {
			EventManager.AddTriggerEvent(trigger);
        }
    }

	/// <summary>
	/// Unlike the first step, this one accepts only the garage entry or upgrade page, never the
	/// main menu.
	/// </summary>
	public static void TryAddUpgradeCarSecond()
	{
		var trigger = new TriggerEvent();
		trigger.action = delegate
		{
			TutorialData.ActiveTrigger(TutorialTriggerStep.UpgradeCarSecond);
		};
		trigger.triggerCount = 2;
		trigger.condition = () =>
		{
			return CareerUnlockData.isNewTutorialTriggered(TutorialTriggerStep.UpgradeCarSecond)
			&& (SceneController.current == SceneController.Type.Garage &&
				(GaragePageController.currentPage == GaragePageController.PageType.Entry ||
					GaragePageController.currentPage == GaragePageController.PageType.Upgrade));
		};
		if (!TutorialData.IsTriggerCompleted(TutorialTriggerStep.UpgradeCarSecond))
		{
			EventManager.AddTriggerEvent(trigger);
		}
	}

    /// <summary>
    /// Its condition matches UpgradeCarSecond but is keyed on the UpgradeCar step.
    /// </summary>
    public static void TryAddUpgradeCar()
    {
		var trigger = new TriggerEvent();
        trigger.action = delegate
        {
            TutorialData.ActiveTrigger(TutorialTriggerStep.UpgradeCar);
        };
        trigger.triggerCount = 2;
        trigger.condition = () =>
                {
                    return CareerUnlockData.isNewTutorialTriggered(TutorialTriggerStep.UpgradeCar)
                        && SceneController.current == SceneController.Type.Garage
                        && (GaragePageController.currentPage == GaragePageController.PageType.Entry ||
                            GaragePageController.currentPage == GaragePageController.PageType.Upgrade);
                };
        if (!TutorialData.IsTriggerCompleted(TutorialTriggerStep.UpgradeCar))
        {
			EventManager.AddTriggerEvent(trigger);
        }
    }
    
    /// <summary>
    /// Also accepts the garage Adjust page, so the step can still fire once the player has moved on
    /// to tuning.
    /// </summary>
    public static void TryAddAjustCar()
    {
		var trigger = new TriggerEvent();
        trigger.action = delegate
        {
            TutorialData.ActiveTrigger(TutorialTriggerStep.AjustCar);
        };
        trigger.triggerCount = 3;
        trigger.condition = () =>
                {
                    return CareerUnlockData.isNewTutorialTriggered(TutorialTriggerStep.AjustCar)
                            && SceneController.current == SceneController.Type.Garage
                            && (GaragePageController.currentPage == GaragePageController.PageType.Entry ||
                                GaragePageController.currentPage == GaragePageController.PageType.Upgrade||
                                GaragePageController.currentPage == GaragePageController.PageType.Adjust);
                };
        if (!TutorialData.IsTriggerCompleted(TutorialTriggerStep.AjustCar))
        {
			EventManager.AddTriggerEvent(trigger);
        }
    }

    /// <summary>
    /// Does not use isNewTutorialTriggered. It needs an equipped Common-grid car, a current tier of
    /// exactly 1 and the garage upgrade feature open. It then fires on the main menu page or the
    /// garage entry or upgrade page.
    /// </summary>
    public static void TryAddUpgradeT2Car()
    {
		var trigger = new TriggerEvent();
		trigger.action = delegate
		{
			TutorialData.ActiveTrigger(TutorialTriggerStep.UpgradeT2Car);
		};
		trigger.triggerCount = 3;
		trigger.condition = () =>
		{
		    if (GarageProfile.GetEquipedCar(CarGridType.Common) != null 
		        && UserProfile.currentTier == 1)
		    {
		        // Once the car and tier checks pass, a closed garage upgrade vetoes every page.
		        if (!CareerUnlockData.isGarageUpgradeOpen)
		        {
		            return false;
		        }
		        if(SceneController.current == SceneController.Type.Menu &&
				   MenuDirector.currentPage == MenuDirector.PageType.Main)
		        {
					return true;
		        }
		        if (SceneController.current == SceneController.Type.Garage)
		        {
					if(GaragePageController.currentPage == GaragePageController.PageType.Entry ||
					   GaragePageController.currentPage == GaragePageController.PageType.Upgrade)
					{
						return true;
					}
				}
				return false;
		    }
		    return false;
		};
		if (!TutorialData.IsTriggerCompleted(TutorialTriggerStep.UpgradeT2Car))
		{
			EventManager.AddTriggerEvent(trigger);
		}
	}
    #endregion
    
	/// <summary>
	/// 氮气使用提示
	/// </summary>
	public static void TryAddNitro()
	{
        // Fires in the RaceNight scene when the equipped car has a nitro level above 0.
        TriggerEvent trigger = AddTrigger(TutorialTriggerStep.UseNitrous);
        trigger.condition = () =>
                {
                    // The null check must come first, because the return below reads nitroLevel
                    // from the equipped car.
                    if (UserProfile.equipedCar == null)
                    {
                        return false;
                    }
                    return SceneController.current == SceneController.Type.RaceNight &&
                            UserProfile.equipedCar.nitroLevel > 0;
                };
    }
    
    #endregion

    #region 3v3 tutorial
    /// <summary>
    /// 3V3 战斗界面教程
    /// </summary>
	public static void TryAddRace3v3()
    {
        // Needs the 3v3 menu page and the FirstAward page of Race3v3Director together; this is the
        // root of the 3v3 chain.
        TriggerEvent trigger = AddTrigger(TutorialTriggerStep.Race3v3);
        trigger.condition = () =>
                {
                    return SceneController.current == SceneController.Type.Menu
                            && Race3v3Director.currentPage == Race3v3Director.PageType.FirstAward
                            && MenuDirector.currentPage == MenuDirector.PageType.Race3v3;
                };
    }


    /// <summary>
    /// 3v3 战斗界面排行微调
    /// </summary>
    public static void TryAddRace3v3Rank()
    {
        // Fires on the same pages as Race3v3 after a final-round win, and only once the Race3v3
        // step is completed.
        TriggerEvent trigger = AddTrigger(TutorialTriggerStep.Race3v3Rank);
        trigger.condition = () =>
                {
                    return SceneController.current == SceneController.Type.Menu
                            && MenuDirector.currentPage == MenuDirector.PageType.Race3v3
                            && Race3v3Director.currentPage == Race3v3Director.PageType.FirstAward
                            && Race3v3Data.isRoundFinalWin
		            	    && TutorialData.IsTriggerCompleted(TutorialTriggerStep.Race3v3);
                };
    }

    public static void TryAddRace3v3UpgradeCar()
    {
        // The losing counterpart of Race3v3Rank: a final-round loss after Race3v3 is completed.
        TriggerEvent trigger = AddTrigger(TutorialTriggerStep.Race3v3UpgradeCar);
        trigger.condition = () =>
                {
                    return SceneController.current == SceneController.Type.Menu
                            && MenuDirector.currentPage == MenuDirector.PageType.Race3v3
                            && Race3v3Data.isRoundFinalLose
                            && Race3v3Director.currentPage == Race3v3Director.PageType.FirstAward
                            && TutorialData.IsTriggerCompleted(TutorialTriggerStep.Race3v3);
                };
    }

	public static void TryAddRace3v3OrderCar()
	{
        // Chains one step further: it also needs Race3v3UpgradeCar completed, so after a loss the
        // order is Race3v3, then upgrade car, then order car.
        TriggerEvent trigger = AddTrigger(TutorialTriggerStep.Race3v3OrderCar);
        trigger.condition = () =>
                {
                    return SceneController.current == SceneController.Type.Menu
                            && MenuDirector.currentPage == MenuDirector.PageType.Race3v3
                            && Race3v3Data.isRoundFinalLose
                            && Race3v3Director.currentPage == Race3v3Director.PageType.FirstAward
                            && TutorialData.IsTriggerCompleted(TutorialTriggerStep.Race3v3UpgradeCar);
                };
    }

    public static void TryAddRace3v3BuyTool()
    {
        // Checks the Race page rather than FirstAward and has no completion prerequisite, so it
        // can fire alongside the other loss steps.
        TriggerEvent trigger = AddTrigger(TutorialTriggerStep.Race3v3BuyTool);
        trigger.condition = () =>
                {
                    return SceneController.current == SceneController.Type.Menu
                        && MenuDirector.currentPage == MenuDirector.PageType.Race3v3
                        && Race3v3Data.isRoundFinalLose
                        && Race3v3Director.currentPage == Race3v3Director.PageType.Race;
                };
    }
    #endregion

    #region 社区

    /// <summary>
    /// 社区入口
    /// </summary>
    public static void TryAddClubOpen()
    {
		// Fires on the Main page once the club feature is unlocked and the main tutorial is over.
		TriggerEvent trigger = AddTrigger(TutorialTriggerStep.ClubOpen);
        trigger.condition = () =>
                {
                    if (!TutorialData.IsTutorialOver)
                    {
                        return false;
                    }
                    return SceneController.current == SceneController.Type.Menu &&
                            MenuDirector.currentPage == MenuDirector.PageType.Main &&
                            ClubData.isUnlocked;
                };
    }

    /// <summary>
    /// 社区排名
    /// </summary>
    public static void TryAddClubRank()
    {
        // Skips registration itself instead of using AddTrigger, because this trigger also carries
        // an eventTag and a custom action.
        if (TutorialData.IsTriggerCompleted(TutorialTriggerStep.ClubRank))
        {
            return ;
        }
        TriggerEvent trigger = new TriggerEvent();
        trigger.eventTag = STRING_CLUB_RANK ;
        // Besides activating the step, the action loads the club rank view and passes it a
        // callback that calls CompleteTrigger on that same view.
        trigger.action = () =>
                {
                    TutorialData.ActiveTrigger(TutorialTriggerStep.ClubRank);
                    TuTriggerClubRankView view = TuTriggerClubRankView.Load();
                    view.Show(()=>
                        {
                            view.CompleteTrigger();
                        });
                };
        trigger.condition = () =>
                {
                    // Applies only on the Club page while the player has no club; joining one
                    // stops the condition from matching.
                    return SceneController.current == SceneController.Type.Menu &&
                        MenuDirector.currentPage == MenuDirector.PageType.Club 
                        && !ClubData.myClub.hasClub;
                };
        EventManager.AddTriggerEvent(trigger);
    }
    /// <summary>
    /// 有新的留言
    /// </summary>
    public static void TryAddClubHelp()
    {
        // Built like ClubRank, but its action only activates the step without opening any view.
        if (TutorialData.IsTriggerCompleted(TutorialTriggerStep.ClubHelp))
        {
            return ;
        }
        TriggerEvent trigger = new TriggerEvent();
        trigger.eventTag = STRING_CLUB_HELP ;
        trigger.action = () =>
                {
                    TutorialData.ActiveTrigger(TutorialTriggerStep.ClubHelp);
                };
        trigger.condition = () =>
                {
                    // Fires on the Club page while ClubFavorController reports at least one unread
                    // message.
                    return SceneController.current == SceneController.Type.Menu &&
                            MenuDirector.currentPage == MenuDirector.PageType.Club &&
                            ClubFavorController.unreadMsg > 0;
                };
        EventManager.AddTriggerEvent(trigger);
    }

    #endregion

}

/*
 * Fills the career info panels when a career NPC, random race or taste race is chosen, and wires
 * their race, warning and unlock buttons. CareerEvent events feed the three On...Selected
 * handlers. Each handler records CareerData.selectType, switches the view to the matching panel,
 * copies level, car and award data into it, and derives difficulty and lock state. It then calls
 * SetUnlockPanelState for the unlock hint. Setup is called separately to set the unlock panel's
 * state and its Go action.
 */
using UnityEngine;
using System;

public class CareerInfoPanelAssemblyControl : MonoBehaviour
{
    /// <summary>
    /// Looked up on every access, so CareerInfoPanelAssemblyView must sit on this same GameObject.
    /// </summary>
    public CareerInfoPanelAssemblyView infoAssemblyView
    {
        get
        {
            return GetComponent<CareerInfoPanelAssemblyView>();
        }
    }

    private void Awake()
    {
        // Added in Awake and removed in OnDestroy; the events are static, so without the removal a
        // destroyed component would still receive them.
        CareerEvent.onNPCSelected += OnNPCSelected;
        CareerEvent.OnRandomRaceSelected += OnRandomNPCSelected;
        CareerEvent.OnTasteRaceSelected += OnTasteNPCSelected;
    }

    private void OnDestroy()
    {
        CareerEvent.onNPCSelected -= OnNPCSelected;
        CareerEvent.OnRandomRaceSelected -= OnRandomNPCSelected;
        CareerEvent.OnTasteRaceSelected -= OnTasteNPCSelected;
    }

    public void Setup(bool tutorialMode)
    {
        // Tutorial mode hides every info panel and the unlock panel, and leaves the Go action
        // unset.
        if (tutorialMode)
        {
            infoAssemblyView.Hide(true);
        }
        else
        {
            CareerTierWrapper career = CareerData.GetCareerInTier(UserProfile.currentTier);
            CareerLevelWrapper nextLevel = career.currentLevel;

            CareerNPCUnlockType unlcokType;

            // On a first unlock the hint concerns the NPC just before unlockNpcIndex, e.g.
            // unlockNpcIndex 3 queries index 2; otherwise it queries unlockNpcIndex itself.
            if (CareerUnlockData.isFirstUnlock)
            {
                unlcokType = CareerUnlockData.GetUnlcokType(career.unlockNpcIndex - 1
                                                            , career.unlockRaceIndex);
            }
            else
            {
                unlcokType = CareerUnlockData.GetUnlcokType(career.unlockNpcIndex
                                                            , career.unlockRaceIndex);
            }
            
            infoAssemblyView.unlockPanelView.SetState(unlcokType,CareerUnlockData.isFirstUnlock);

            // The closure captures unlcokType as computed now, so Go keeps this behaviour until
            // Setup runs again.
            infoAssemblyView.unlockPanelView.SetGoEvent(() =>
                {

                    // Random and taste types raise the matching selection event, which this
                    // component handles itself in OnRandomNPCSelected or OnTasteNPCSelected, and
                    // then hide the unlock panel.
                    if(unlcokType == CareerNPCUnlockType.RandomRace)
                    {
                        CareerEvent.SelectRandomRace();
                        infoAssemblyView.unlockPanelView.Hide();
                    }
                    else if(unlcokType == CareerNPCUnlockType.TasteRace)
                    {
                        CareerEvent.SelectTasteRace();
                        infoAssemblyView.unlockPanelView.Hide();
                    }
                    else if(TutorialData.hasShowPushPage)
                    {
                        MenuDirector.ToPage(MenuDirector.PageType.Main);
                        MenuDirector.ResetStack(MenuDirector.PageType.Main);
                    }
                    else
                    {
                        MenuDirector.Reset();

                        MenuDirector.ToPage(MenuDirector.PageType.Push);
                    }
                }); 
        }
    }

    /// <summary>
    /// Decides whether the unlock hint is visible. Checks run in order and the first match wins, so
    /// tutorial and last-tier hiding beat the always-shown first unlock. Only the CareerNPC branch
    /// sets the hint's state; the first-unlock branch shows it with the state Setup gave it.
    /// </summary>
    private void SetUnlockPanelState(CareerRaceType type,int npcIndex)
    {
        //tutorial not show
        if (TutorialData.inNewTutorial)
        {
            infoAssemblyView.unlockPanelView.Hide();
            return;
        }

        CareerTierWrapper career = CareerData.GetCareerInTier(UserProfile.currentTier);
        CareerNPCUnlockType unlcokType = CareerUnlockData.GetUnlcokType(npcIndex, career.unlockRaceIndex);

        //当已在最后一档时 不再显示解锁提示
        if(UserProfile.currentTier >= 5 
           && npcIndex >= 4)
        {
            infoAssemblyView.unlockPanelView.Hide();
            return;
        }

        //第一次解锁时 总显示
        if(CareerUnlockData.isFirstUnlock)
        {
            infoAssemblyView.unlockPanelView.Show();
            return;
        }

        if (unlcokType == CareerNPCUnlockType.None)
        {
            infoAssemblyView.unlockPanelView.Hide();
            return;
        }

        switch (type)
        {
            case CareerRaceType.CareerNPC:
                // Example: with unlockNpcIndex 2, selecting NPC 2 or 3 shows the hint, while NPC 0
                // or 1 hides it.
                if (npcIndex >= career.unlockNpcIndex)
                {
                    infoAssemblyView.unlockPanelView.SetState(unlcokType, false);
                    infoAssemblyView.unlockPanelView.Show();
                }
                else
                {
                    infoAssemblyView.unlockPanelView.Hide();
                }
                break;
            case CareerRaceType.TasteRace:
            // Random and taste selections pass npcIndex 0 and hide the hint whenever they reach
            // this switch.
            case CareerRaceType.RandomRace:
                infoAssemblyView.unlockPanelView.Hide();
                break;
            default:
                break;
        }

        
    }

    private void OnNPCSelected(CareerLevelWrapper level)
    {
        // Recorded in CareerData for other code that reads which race type is selected.
        CareerData.selectType = CareerRaceType.CareerNPC;

        // Starts a coroutine on the view, so the panel may appear up to 0.4 s later; the fields
        // below are set on it at once.
        infoAssemblyView.ShowInfoPanelByType(CareerRaceType.CareerNPC);
        CareerInfoPanelView infoPanel = infoAssemblyView.careerInfoPanelView;

        CarProfile myCar = UserProfile.equipedCar;
        CarProfile raceCar = level.carProfile;

        CareerTierWrapper tierWrapper = CareerData.GetCareerInTier(level.tier);


        // The image arrives through the callback, possibly after this method has returned.
        CarShotManager.LoadDefaultShot(raceCar.typeID, (TextureRegion image) =>
            {
                infoPanel.carImage = image;
            });


        infoPanel.leftTimes = level.remainCount;

        // The stage shown is one-based, e.g. raceLevel 0 shows stage 1. The last argument is true
        // when the tier's selectIndex is below unlockNpcIndex; that switches the title and shows
        // the remaining count.
        infoPanel.SetRound(level.raceLevel + 1, 4, (tierWrapper.selectIndex < tierWrapper.unlockNpcIndex));
        
        infoPanel.SetCarInfo(raceCar.Constant.logoName, raceCar.Constant.shortName);

        infoPanel.SetTierAndScore(raceCar.T, (int)raceCar.score);

        // With no equipped car the difficulty stays EXTREME, which also routes the race button
        // through the upgrade check below.
        int diffiLevel = (int)DifficultyLevel.EXTREME;
        if (myCar != null)
        {
            diffiLevel = CareerUtil.CalculateHardLevel(level.tier, myCar.score, raceCar.score);
        }

        infoPanel.difficultyLevel = (DifficultyLevel)diffiLevel;


        // Example with unlockNpcIndex 2: levels 0 and 1 are Compelete when no races remain,
        // otherwise UNLOCK. Level 2 is UNLOCK, and level 3 and above are LOCK.
        if(level.index < tierWrapper.unlockNpcIndex)
        {
            if(level.remainCount == 0)
            {
                infoPanel.careerNPCState = CareerNPCState.Compelete;
            }
            else
            {
                infoPanel.careerNPCState = CareerNPCState.UNLOCK;
            }
        }
        else if (level.index == tierWrapper.unlockNpcIndex)
        {
            infoPanel.careerNPCState = CareerNPCState.UNLOCK;
        }
        else
        {
            infoPanel.careerNPCState = CareerNPCState.LOCK;
        }

        infoPanel.SetReward(level.awardType, level.awardValue);

        infoPanel.gainExperience = level.bonusExp;

        // Shows one box per awarded component, then fills the boxes in award order from index 0.
        infoPanel.SetMaterialCount (level.NPC.CpntAward.Count);

        int i = 0;
        foreach (Lantevan.Jallabex.Protocol.RaceBasic.CarComponent comp in level.NPC.CpntAward)
        {
            infoPanel.SetMaterialImage(i++, MaterialsController.LoadImage(comp, 0, 0));
        }

        infoPanel.SetWarningEvent(() =>
        {
            GoToGarage();
        });

        infoPanel.SetRaceEvent(() =>
        {     
            // The click does nothing when no races remain, even though the Compelete state keeps
            // the button enabled.
            if(level.remainCount <= 0)
            {
                return;
            }
						
            // At EXTREME, CheckNeedUpgradeByDifficulty receives the race start as a callback. When
            // it returns false the race starts here; otherwise starting it is left to that call.
            if(diffiLevel == (int)DifficultyLevel.EXTREME)
            {
                if(!CarUpgradeDialogController.CheckNeedUpgradeByDifficulty(()=>{
						
                    CareerEvent.NotifyNPCRace();}))
                {
                    CareerEvent.NotifyNPCRace();
                }
            }
            else
            {
                CareerEvent.NotifyNPCRace();
            }
        });

        infoPanel.oilCost = CareerData.careerOilCost;

        // Called last, after the panel is filled; NPC selections pass the level index for
        // comparison with unlockNpcIndex.
        SetUnlockPanelState(CareerRaceType.CareerNPC, level.index);
    }

    /// <summary>
    /// Same flow as OnNPCSelected, applied to the random race of UserProfile.currentTier and read
    /// from RandomRaceData; it sets no materials and loads no car image.
    /// </summary>
    private void OnRandomNPCSelected()
    {
        CareerData.selectType = CareerRaceType.RandomRace;

        infoAssemblyView.ShowInfoPanelByType(CareerRaceType.RandomRace);
        
        RandomRaceInfoPanelView infoPanel = infoAssemblyView.randomInfoPanelView;

        int tier = UserProfile.currentTier;
        CareerTierWrapper careerTier = CareerData.GetCareerInTier(tier);
        RandomRaceData.RandomRaceTier randomTier = RandomRaceData.GetRandomRaceTier(tier);
        infoPanel.leftTimes = randomTier.remainCnt;

        infoPanel.awardView.awardType = randomTier.award.Type;
        infoPanel.awardView.awardValue = randomTier.award.Amount;


        infoPanel.npcName = randomTier.Npc.NPCName;
        infoPanel.avartarId = randomTier.Npc.NPCAvatarID;
        infoPanel.npcAge = randomTier.age;
        infoPanel.npcDescription = randomTier.npcDescription;


        CarProfile car = randomTier.Car;

        int diffiLevel = (int)DifficultyLevel.EXTREME;
        if (UserProfile.equipedCar != null)
        {
            // Difficulty uses the race car's own tier car.T, where NPC races use level.tier.
            diffiLevel = CareerUtil.CalculateHardLevel(car.T, UserProfile.equipedCar.score, car.score);
        }

        infoPanel.difficultyLevel = (DifficultyLevel)diffiLevel;

        infoPanel.SetCarInfo(car.Constant.logoName, car.Constant.shortName);

        infoPanel.SetTierAndScore(car.T, (int)car.score);

        // Unlocking depends only on careerTier.isRandomNPCUnlocked; a remaining count of 0 then
        // gives Compelete.
        if(careerTier.isRandomNPCUnlocked)
        {
            if(randomTier.remainCnt == 0)
            {
                infoPanel.careerNPCState = CareerNPCState.Compelete;
            }
            else
            {
                infoPanel.careerNPCState = CareerNPCState.UNLOCK;
            }
        }
        else
        {
            infoPanel.careerNPCState = CareerNPCState.LOCK;
        }

        infoPanel.SetWarningEvent(() =>
            {
                GoToGarage();
            });

        infoPanel.SetRaceEvent(() =>
        {
            if(randomTier.remainCnt <= 0)
            {
                return;
            }
						
            if(diffiLevel == (int)DifficultyLevel.EXTREME)
            {
                if(!CarUpgradeDialogController.CheckNeedUpgradeByDifficulty(()=>{
						
                    // tier was captured when the panel was filled, so the race runs for that tier
                    // even if currentTier changes later.
                    RandomRaceUtil.ToRace(tier);}))
                {
                    RandomRaceUtil.ToRace(tier);
                }
            }
            else
            {
                RandomRaceUtil.ToRace(tier);
            }
            });

        infoPanel.oilCost = CareerData.randomOilCost;

        SetUnlockPanelState(CareerRaceType.RandomRace, 0);
    }

    /// <summary>
    /// With no equipped car, only the no-car warning for the current tier is shown and no event is
    /// raised.
    /// </summary>
    private void GoToGarage()
    {
        if (UserProfile.equipedCar == null)
        {
            DialogManager.LoadWarningWhenCurrenTierHasNoCar(UserProfile.currentTier);
            return;
        }

        // onCareerWarningClick handlers run before SceneController.ToScene is called.
        CareerEvent.ClickCareerWarning();
        GaragePageController.LoadSetting settings = new GaragePageController.LoadSetting();
        settings.displayCar = UserProfile.equipedCar;
        settings.firstShowPage = GaragePageController.PageType.Entry;
        SceneController.ToScene(SceneController.Type.Garage, settings);
    }

    /// <summary>
    /// Taste race difficulty is fixed at NORMAL, and its lock state depends on a countdown to
    /// tierData.targetTime.
    /// </summary>
    private void OnTasteNPCSelected()
    {
        CareerData.selectType = CareerRaceType.TasteRace;

        infoAssemblyView.ShowInfoPanelByType(CareerRaceType.TasteRace);
        
        TasteRaceInfoPanelView infoPanel = infoAssemblyView.tasteInfoPanelView;

        int tier = UserProfile.currentTier;
        CareerTierWrapper career = CareerData.GetCareerInTier (tier);
        TasteRaceData.TasteRaceTier tierData = TasteRaceData.GetTasteRaceTier(tier);

        infoPanel.awardView.awardType = tierData.award.Type;
        infoPanel.awardView.awardValue = tierData.award.Amount;

        infoPanel.difficultyLevel = DifficultyLevel.NORMAL;

        // Measured against local time; zero or negative means the target time has passed.
        TimeSpan time = tierData.targetTime - DateTime.Now;
        // When the countdown ends, the button becomes UNLOCK, but only if
        // career.isTasteNPCUnlocked is true at that moment.
        infoPanel.StartTimeCount(time, () =>
            {
                if(career.isTasteNPCUnlocked)
                {
                    infoPanel.careerNPCState = CareerNPCState.UNLOCK;
                }
            });

        CarProfile car = tierData.Car;
        CarShotManager.LoadDefaultShot(car.typeID, (TextureRegion obj) =>
            {
                infoPanel.carImage = obj;
            });


        infoPanel.SetCarInfo(car.Constant.logoName, car.Constant.shortName);


        // Unlocked with time left shows Compelete (greyed) until the countdown callback unlocks
        // it. For example, a target 5 minutes ahead shows Compelete now and UNLOCK after 5
        // minutes.
        if(career.isTasteNPCUnlocked)
        {
            if(time <= TimeSpan.Zero)
            {
                infoPanel.careerNPCState = CareerNPCState.UNLOCK;
            }
            else
            {
                infoPanel.careerNPCState = CareerNPCState.Compelete;
            }
        }
        else
        {
            infoPanel.careerNPCState = CareerNPCState.LOCK;
        }

        // Taste races have no remaining-count or difficulty check and get no warning event.
        infoPanel.SetRaceEvent(() =>
            {
                TasteRaceUtil.ToRace(tier);
            });

        infoPanel.oilCost = CareerData.tasteOilCost;

        SetUnlockPanelState(CareerRaceType.TasteRace, 0);
    }
}

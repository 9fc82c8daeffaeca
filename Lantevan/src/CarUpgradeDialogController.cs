/*
 * Decides when to show a dialog urging the player to upgrade the equipped car: after enough race
 * losses, or once the cheapest upgrade is affordable and a cooldown has expired. Setup derives the
 * cooldown lengths from server init data and clears both triggers. The two Add methods register
 * tagged trigger events with EventManager. Every path to the dialog goes through ShowNeedUpgrade,
 * which restarts the cooldown in leftTime. The player's OK or No answer then chooses the shorter
 * or longer interval for the next round. Nothing in this class decreases leftTime.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;

public class CarUpgradeDialogController {

	/// <summary>
	/// Losses since the last reset; compared with max unlocked tier plus 3 by the fail-count
	/// trigger.
	/// </summary>
	static int _failedCount;

	/// <summary>
	/// Defaults are in seconds, and Setup overwrites both: the interval after accepting and the
	/// interval after declining.
	/// </summary>
	public static float DelayTimeOK = 600;
	public static float DelayTimeCancel = 1800;

	/// <summary>
	/// Interval copied into leftTime whenever the dialog is shown; the dialog's OK and No handlers
	/// replace it.
	/// </summary>
	public static float currentDelayTime = 600;
	/// <summary>
	/// Remaining cooldown in seconds; the cash trigger and CheckNeedUpgradeByDifficulty act only
	/// when it is zero or below.
	/// </summary>
	public static float leftTime = 600;

	static string _needUpgradeByFailEventString = "NeedUpgradeByFailCountEvent";
	static string _needUpgradeByCashEventString = "NeedUpgradeByCashEvent";

	/// <summary>
	/// False when no car is equipped for the current tier; otherwise true if the cheapest
	/// assembly's price is within the player's dollars.
	/// </summary>
	static bool isDollorEnough {
		get{
			CarProfile profile = GarageProfile.GetEquipedCar (UserProfile.currentTier);
			CarAssembly assembly = CarAssembly.Body;
			if (profile!=null) {
				int price = 0;
				assembly =  profile.GetMinCostAssembly (out price);
				if (price <= UserProfile.dollor) {
					return true;
				}
			}
			return false;
		}
	}

	public static void Setup(ResponseInit initData){
		_failedCount = 0;

		float timeSpeed = 1;
		float cancelTimeSpeed = 1;

		// The multipliers lengthen intervals with progress: at tier 2, an UpgradeIntervalMinute of
		// 5 gives DelayTimeOK 5*60*2 = 600 s, and a cancel value of 5 gives 5*60*4 = 1200 s.
		if (CareerData.maxUnlockTier.tier <= 0) {
			timeSpeed = 1f;
			cancelTimeSpeed = 1f;
		} else if (CareerData.maxUnlockTier.tier == 1) {
			timeSpeed = 2f;
			cancelTimeSpeed = 2f;
		} else {
			timeSpeed = 2f;
			cancelTimeSpeed = 4f;
		}

		DelayTimeOK = initData.ServerGameData.UpgradeIntervalMinute * 60*timeSpeed;
		DelayTimeCancel = initData.ServerGameData.UpgradeIntervalMinuteCancel * 60 *cancelTimeSpeed;
		// At tier 0 or below the cooldown starts expired, so the dialog can appear at once;
		// otherwise a full OK interval applies first.
		if (CareerData.maxUnlockTier.tier <= 0) {
			leftTime = 0;
		} else {
			leftTime = DelayTimeOK;
		}

		// Drops triggers registered before this Setup, so both must be added again.
		RemoveNeedUpgradeTrigger ();
	}

	// 根据比赛结果增加失败次数
	public static void AddFailedCount(){
		_failedCount ++;
		AddNeedUpgradeByFailCountTrigger ();
	}

	// 重置失败次数
	public static void ResetFailedCount(){
		_failedCount = 0;
	}

	// 添加按失败次数触发的事件
	// 在菜单页面且失败次数足够时弹出提升框
	public static void AddNeedUpgradeByFailCountTrigger() {
		// Only one trigger per tag is kept; calling again while one is registered only bumps the
		// counter.
		if (EventManager.GetTriggerEventByTag (_needUpgradeByFailEventString).Count > 0) {
			return;
		}
        TriggerEvent triggerEvent = new TriggerEvent
        {
            eventTag = _needUpgradeByFailEventString,
            condition = delegate
            {
                // The threshold grows with tier: at max unlocked tier 2, the fifth loss qualifies,
                // but only while on the menu scene.
                if (_failedCount >= (CareerData.maxUnlockTier.tier + 3) && SceneController.current == SceneController.Type.Menu)
                {
                    return true;
                }
                return false;
            },
            action = delegate
            {
                // The counter restarts, so a later prompt needs a fresh run of losses.
                _failedCount = 0;
                ShowNeedUpgrade(null, false);
            }
        };
		EventManager.AddTriggerEvent (triggerEvent);
	}

	// 根据获得金钱添加事件方法
	public static void AddNeedUpgradeAfterGetMoneyTrigger() {
		// Not registered before the tutorial is over, and deduplicated by tag like the fail-count
		// trigger.
		if ((!TutorialData.IsTutorialOver) || EventManager.GetTriggerEventByTag (_needUpgradeByCashEventString).Count > 0) {
			return;
		}

        TriggerEvent triggerEvent = new TriggerEvent
        {
            eventTag = _needUpgradeByCashEventString,
            condition = delegate
            {
                // Requires the menu scene outside the career page, and ShowNeedUpgrade restarts
                // leftTime, so it cannot fire again until the cooldown is cleared.
                if (isDollorEnough && leftTime <= 0 && SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage != MenuDirector.PageType.Career)
                {
                    return true;
                }
                return false;
            },
            action = delegate
            {
                ShowNeedUpgrade(null, true);
            }
        };
		EventManager.AddTriggerEvent (triggerEvent);
	}

	// 清除事件
	public static void RemoveNeedUpgradeTrigger(){
		EventManager.RemoveTriggerByTag (_needUpgradeByFailEventString);
		EventManager.RemoveTriggerByTag (_needUpgradeByCashEventString);
	}

	// 冷却时间已到则弹出提升框
	public static bool CheckNeedUpgradeByDifficulty(System.Action onCancel) {
		// Ignores the loss count. It returns false without calling onCancel, so the caller must
		// continue on its own in that case.
		if (leftTime <= 0) {
			_failedCount = 0;
			ShowNeedUpgrade (onCancel);
			return true;
		}
		return false;
	}

	// 显示提升窗口的方法
	private static void ShowNeedUpgrade(System.Action onCancel = null, bool isCashTips = false){

        // The cooldown restarts before any early exit, so even a suppressed dialog (tutorial, no
        // car, maxed part) delays the next prompt.
        leftTime = currentDelayTime;
        CarProfile profile = UserProfile.equipedCar;

        // Each early exit still invokes onCancel, so the caller's flow proceeds as if the player
        // had declined.
        if (TutorialData.inNewTutorial)
        {
            if (onCancel != null)
            {
                onCancel();
            }
            return;
        }

        if (profile == null)
        {
            if (onCancel != null)
            {
                onCancel();
            }
            return;
        }

        int price = 0;
        // Suggests the cheapest assembly; if that one is already at max level, no dialog is shown
        // at all.
        NeedUpgradeDialogSetting setting = new NeedUpgradeDialogSetting
        {
            assembly = profile.GetMinCostAssembly(out price)
        };

        if (profile.isReachedMax(setting.assembly))
        {
            if (onCancel != null)
            {
                onCancel();
            }
            return;
        }

        setting.level = profile.GetLevel(setting.assembly);
        setting.onOK = delegate
        {
            // From another scene, it loads the garage showing this car with the upgrade page
            // queued; inside the garage, it switches car and page directly.
            if (SceneController.current != SceneController.Type.Garage)
            {
                GaragePageController.LoadSetting d = new GaragePageController.LoadSetting
                {
                    displayCar = profile
                };
                GarageController.SelectAssembly(setting.assembly);
                GaragePageController.ResetPages(GaragePageController.PageType.Entry, GaragePageController.PageType.Upgrade);
                SceneController.ToScene(SceneController.Type.Garage, d, true, SceneLoadType.Scene);
            }
            else
            {
                GarageController.myCar = profile;
                GarageController.SelectAssembly(setting.assembly);
                GaragePageController.ToPage(GaragePageController.PageType.Upgrade);
                GaragePageController.ResetPages(GaragePageController.PageType.Entry, GaragePageController.PageType.Upgrade);
            }
            // Accepting sets the OK interval for the next cooldown.
            currentDelayTime = DelayTimeOK;
            leftTime = currentDelayTime;
        };

        setting.onNo = delegate
        {
            if (onCancel != null)
            {
                onCancel();
            }
            // Declining sets the cancel interval, which Setup makes at least as long as the OK
            // interval when the server values match.
            currentDelayTime = DelayTimeCancel;
            leftTime = currentDelayTime;
        };

        // Cash-triggered prompts use a different description key from loss or cooldown prompts.
        if(isCashTips){
			setting.des = "TipsUpgradeGoDes2";
		}else{
			setting.des = "TipsUpgradeGoDes";
		}

		CarNeedUpgradeDialog dialog = DialogManager.LoadDialog<CarNeedUpgradeDialog>();
		dialog.Setup (setting);
		dialog.Show ();

		AudioController.Play ("chat");
	}
}

/*
 * Main racing HUD: it wires the boot, gear-up and nitro controls to the player's Car, shows the
 * tachometer, gear number and shift rating, and hosts the top bar. Awake subscribes to race-flow
 * events from RacingController and RacingLoader and to RacingUIController's UI events, and
 * OnDestroy removes each one. Race status from RacingObserver gates input: boot acts before and
 * during Ready, gear-up and nitro only while Racing. The player's Car arrives with the
 * loading-finished event, so handlers that reach _mine rely on it having run first; a race end
 * hides the whole HUD.
 */
using UnityEngine;

public class RacingUIView : MonoBehaviour {
    public BootStrapView bootStrapView;
    public GearUpCTRL gearUpView;
    [SerializeField]
    private NitroView _nitroView;
    [SerializeField]
    private TachometerView tachometerView;
    [SerializeField]
    private RacingTopBarView _topBarView;
    [SerializeField]
    private PerformaceView _performanceView;

    [SerializeField]
    private TextSprite _gearNumber;
    [SerializeField]
    private RacingStartCountView _startCountView;
    [SerializeField]
    private TouchableObject _touchMask;
    [SerializeField]
    private RecUI _recUI;
    [SerializeField]
    private GameObject _BottomRegionFit;
	
	[SerializeField]
	private GameObject PrefabRecordPanel;
    private VideoRecordView _recordPanel;

    
    private bool isRecording=false;
    /// <summary>
    /// Player car, assigned in OnLoadingFinished.
    /// </summary>
    private Car _mine;
    /// <summary>
    /// True once SpeedHelper reports the top gear; lets tip level 4 and above mark the tachometer
    /// as maxed.
    /// </summary>
    private bool _isGearMax;
    void Awake() {
        
        // The mask's down handler returns true, and the mask takes touches only in replay mode.
        _touchMask.SetDownEvent(() => {
            return true;
        });
        _touchMask.isTouchAble = RacingController.isReplayMode;
        // The two checks are separate ifs, so if RacingController.Ready() moves the status to
        // Ready at once, the same press also presses the accelerator.
        bootStrapView.delegateDown += () => {
            if (RacingObserver.INSTANCE.status == RacingProgress.BeforeReady) {
                RacingController.Ready();
            }
            if (RacingObserver.INSTANCE.status == RacingProgress.Ready) {
                _mine.PressAcc();
            }
        };
        bootStrapView.delegateUp += () => {
			if(PlayerPrefs.GetInt(VideoRecordController.IS_RECORD, 0) == 1 && !isRecording)
			{
				isRecording=true;
			}
            if (RacingObserver.INSTANCE.status == RacingProgress.Ready) {
                _mine.ReleaseAcc();
            }
        };
        // Gear-up taps outside the Racing status are ignored.
        gearUpView.delegateOnGearUp += () => {
            if(RacingObserver.INSTANCE.status == RacingProgress.Racing) {
                _mine.GearUp();
            }
        };
        _nitroView.onClick += () => {
            if (RacingObserver.INSTANCE.status != RacingProgress.Racing) {
                return;
            }
            // nitroTimeLeft and nitroCount are read after UseNitro, so the view and
            // RacingController both receive the values left after this use.
            if (_mine.speedHelper.isNitroUseble) {
                _mine.UseNitro();
                _nitroView.StartUse(_mine.speedHelper.nitroTimeLeft, _mine.speedHelper.nitroCount);
                RacingController.UseNitro(_mine.speedHelper.nitroTimeLeft, _mine.speedHelper.nitroCount);
            }
        };
        CarProfile myProfile = RacingController.myCarProfile;
        // Without a profile the tachometer keeps its existing maximum engine speed.
        if (myProfile != null) {
			tachometerView.speedPointer.maxEngineSpeed = myProfile.Constant.maxEngineSpeed + myProfile.GetTopSpeedAdd();
        }

        RacingController.delegateOnStartActionDone += new System.Action(OnStartActionDone);
        RacingController.delegateOnGo += new System.Action(OnGO);
        RacingLoader.delegateOnLoadFinished += new System.Action<RacingLoader.Context>(OnLoadingFinished);
        RacingController.delegateOnReset += new System.Action(OnReset);
        RacingController.delegateOnEnd += new System.Action<RacingResult>(OnEnd);
        RacingController.delegateOnReady += new System.Action(OnReady);

        RacingUIController.delegateOnUIAble += new System.Action<bool>(OnUIAble);
        RacingUIController.delegateOnUIVisiable += new System.Action<bool>(SetUIVisiable);
        RacingUIController.delegateOnGearUp += new System.Action<SpeedHelper>(OnGearUp);
        RacingUIController.delegateOnSpeedUpdate += new System.Action<SpeedHelper>(OnSpeedUpdate);
        RacingUIController.delegateOnTipLightUpdate += new System.Action<int>(OnTipLightUpdate);
        RacingUIController.delegateOnBoot += new System.Action<SpeedHelper>(OnBoot);
        // Pins the HUD to its parent's origin.
        transform.localPosition = Vector3.zero;
        RacingUIController.delegateOnUIEnableWithoutGear += new System.Action(OnUIEnableWithoutGear);
        RacingUIController.delegateOnUIEnableWithoutNitro += new System.Action(OnUIEnableWithoutNitro);
        RacingUIController.onGearViewClick += new System.Action(OnGearViewClick);
        // These handlers are bound to the current bootStrapView object; OnDestroy removes them
        // only if that field still refers to the same object.
        RacingUIController.onBootPressed += new System.Action(bootStrapView.Down);
        RacingUIController.onBootReleased += new System.Action(bootStrapView.Up);
        RacingUIController.onNitroViewClick += new System.Action(OnNitroViewClick);
    }

    void OnDestroy() {
        // Removing a newly built delegate works because C# delegates compare equal by target and
        // method.
        RacingController.delegateOnStartActionDone -= new System.Action(OnStartActionDone);
        RacingController.delegateOnGo -= new System.Action(OnGO);
        RacingLoader.delegateOnLoadFinished -= new System.Action<RacingLoader.Context>(OnLoadingFinished);
        RacingController.delegateOnReset -= new System.Action(OnReset);
        RacingController.delegateOnEnd -= new System.Action<RacingResult>(OnEnd);
        RacingController.delegateOnReady -= new System.Action(OnReady);


        RacingUIController.delegateOnUIAble -= new System.Action<bool>(OnUIAble);
        RacingUIController.delegateOnUIVisiable -= new System.Action<bool>(SetUIVisiable);
        RacingUIController.delegateOnGearUp -= new System.Action<SpeedHelper>(OnGearUp);
        RacingUIController.delegateOnSpeedUpdate -= new System.Action<SpeedHelper>(OnSpeedUpdate);
        RacingUIController.delegateOnTipLightUpdate -= new System.Action<int>(OnTipLightUpdate);
        RacingUIController.delegateOnBoot -= new System.Action<SpeedHelper>(OnBoot);
        RacingUIController.delegateOnUIEnableWithoutGear -= new System.Action(OnUIEnableWithoutGear);
        RacingUIController.delegateOnUIEnableWithoutNitro -= new System.Action(OnUIEnableWithoutNitro);
        RacingUIController.onGearViewClick -= new System.Action(OnGearViewClick);
        RacingUIController.onBootPressed -= new System.Action(bootStrapView.Down);
        RacingUIController.onBootReleased -= new System.Action(bootStrapView.Up);
        RacingUIController.onNitroViewClick -= new System.Action(OnNitroViewClick);
    }

    void OnLoadingFinished(RacingLoader.Context ctx) {
		_mine = ctx.mine;
        _topBarView.myName = RacingController.myInfo.displayName;
        // The opponent name is set only when opponent info exists.
        if (RacingController.oppInfo != null) {
            _topBarView.oppName = RacingController.oppInfo.displayName;
        }
        gearNumber = 0;

		// Nitro needs both the race setting and the car's ability; the tachometer gets the same
		// combined flag.
		_nitroView.SetEnable(RacingController.isNitroEnable && _mine.speedHelper.isNitroUseble);
        // Replay hides the boot control and shows the recording UI instead.
        if (RacingController.isReplayMode) {
            bootStrapView.gameObject.SetActive(false);
            _recUI.Show();
        }
        else {
            _recUI.Hide();
        }
        tachometerView.isNitroUseble = RacingController.isNitroEnable && _mine.speedHelper.isNitroUseble;
        // Resets the sub-views, then enables the back control for this race.
        OnReset();
        BackController.canSetEnable = true;
        BackController.isEnable = true;
    }

    void OnStartActionDone() {
        // Shows the boot hint only while the HUD is visible.
        if (_isUIShow) {
            ShowTutorialBootStrap();
        }
    }

    void OnReady() {
        _startCountView.StartCount();
        HideTutorialBootStrap();
    }

    void OnGO() {
        HideTutorialBootStrap();
    }

    void OnEnd(RacingResult result) {
        gameObject.SetActive(false);
    }


    void OnSpeedUpdate(SpeedHelper speedHelper) {
        float x = 0;
        // While the clutch is not bound to the engine during a race, the needle jitters by a
        // uniform -100 to 100 around the engine speed, since Random.value lies in 0 to 1.
        if (speedHelper.isClutchBindToEngine == false && RacingObserver.INSTANCE.status == RacingProgress.Racing) {
            x = UnityEngine.Random.value * 200 - 100;
        }
        tachometerView.speedPointer.engineSpeed = speedHelper.engineSpeed + x;
        // Multiplied by GameConstant.MeterPerSeconds2KMH, divided by GameConstant.MPH2KMH, then
        // truncated by the int cast.
        tachometerView.speedKMH = (int)(speedHelper.speed * GameConstant.MeterPerSeconds2KMH / GameConstant.MPH2KMH);
        tachometerView.isSlip = speedHelper.isSlip;
    }

    void OnTipLightUpdate(int tipLevel) {
        tachometerView.tipLevel = tipLevel;
        // Marks the tachometer as maxed when already in the top gear and the light reaches level 4
        // or more.
        if(_isGearMax && tipLevel>= 4) {
            tachometerView.isMax = true;
        }
    }
    private void OnNitroViewClick() {
        _nitroView.SimulateClick();
    }

    private void OnGearViewClick() {
        gearUpView.SimulateClick();
    }

    void OnGearUp(SpeedHelper speed) {
        // The tutorial's racing step always rates a gear change as Perfect.
        if (TutorialController.step == TutorialController.TutorialStep.Racing) {
            _performanceView.performance = GearPerformance.Perfect;
        }
        else {
            _performanceView.performance = speed.lastGearPerformance;
        }
        
        // The shown number is one above GetCurrentGear(); e.g. 2 shows "3".
        gearNumber = speed.GetCurrentGear() + 1;
        _isGearMax = speed.GetCurrentGear() >= speed.maxGear;
    }

    void OnBoot(SpeedHelper speed) {
        gearNumber = 1;
        bootStrapView.Disappear();
        // Reads the rating from _mine's SpeedHelper rather than from the argument.
        _performanceView.performance = _mine.speedHelper.lastGearPerformance;
        AudioController.Play("bootstrap");
    }

    void OnUIAble(bool isEnable) {
        if (isEnable) {
            enableUI();
        }
        else {
            disableUI();
        }
    }

    public int gearNumber {
        set {
            _gearNumber.text = value.ToString();
        }
    }

    /// <summary>
    /// Also runs on RacingController's reset event, resetting the four sub-views together.
    /// </summary>
    void OnReset() {
        tachometerView.Reset();
        _topBarView.Reset();
        _performanceView.Reset();
        _startCountView.Reset();
    }


    private void ShowTutorialBootStrap() {
        // Replay gets no hint; otherwise the hint is loaded through TutorialController and placed
        // under the bottom region at a fixed position.
        if (RacingController.isReplayMode) {
            return;
        }
      
		TutorialBootStrap ui = TutorialController.LoadBootStrap();
		ui.transform.parent = _BottomRegionFit.transform;

        TutorialBootStrapSetting setting = new TutorialBootStrapSetting();
		setting.position = new Vector2(352.2301f,176);
        ui.Setup(setting);
        ui.Show();
    }
    private void HideTutorialBootStrap() {
        // Loads through TutorialController again rather than keeping a reference from
        // ShowTutorialBootStrap.
        TutorialBootStrap ui = TutorialController.LoadBootStrap();
        ui.Hide();
    }

    /// <summary>
    /// Blocks touches on the three controls and disables the tachometer component; the top bar
    /// stays enabled.
    /// </summary>
    public void disableUI() {
        bootStrapView.touchableObject.isTouchAble = false;
        gearUpView.touchableObject.isTouchAble = false;
        _nitroView.touchableObject.isTouchAble = false;
        tachometerView.enabled = false;
    }

    private bool _isUIShow=true;
    public void SetUIVisiable(bool isVisiable) {
        // The stored flag decides whether the start-action event shows the boot hint.
        _isUIShow = isVisiable;
        _BottomRegionFit.SetActive(isVisiable);
        if (isVisiable) {
            // Fades the bottom region's meshes in as it reappears, then shows the tachometer and
            // the hint.
            StartCoroutine(AnimationUtils.RectMeshFadeIn(_BottomRegionFit.transform, 0.5f, 0f, 1f, 0f));
            tachometerView.Show();
            ShowTutorialBootStrap();
        }
        else {
            HideTutorialBootStrap();
        }
    }

    public void AddUIElement(Transform trans) {
        // Parenting under the bottom region lets SetUIVisiable show and hide the element with it.
        trans.parent = _BottomRegionFit.transform;
    }

    public void enableUI() {
        bootStrapView.touchableObject.isTouchAble = true;
        gearUpView.touchableObject.isTouchAble = true;
        _nitroView.touchableObject.isTouchAble = true;
        tachometerView.enabled = true;
        // Also re-enables the top bar, which disableUI does not touch.
        _topBarView.enabled = true;
    }

    /// <summary>
    /// Like enableUI, but leaves the gear control's touch state as it was.
    /// </summary>
    void OnUIEnableWithoutGear() {
        bootStrapView.touchableObject.isTouchAble = true;
        _nitroView.touchableObject.isTouchAble = true;
        tachometerView.enabled = true;
        _topBarView.enabled = true;
    }

    /// <summary>
    /// Like enableUI, but leaves the nitro control's touch state as it was.
    /// </summary>
    void OnUIEnableWithoutNitro() {
        bootStrapView.touchableObject.isTouchAble = true;
        gearUpView.touchableObject.isTouchAble = true;
        tachometerView.enabled = true;
        _topBarView.enabled = true;
    }
}

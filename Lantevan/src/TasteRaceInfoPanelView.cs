/*
 * Shows the info card for a taste or challenge race: car image and logo, difficulty stars, award
 * view, oil cost and a countdown. The careerNPCState setter decides which controls are shown and
 * where the oil display sits, and stores the state in _state. That stored state gates both the
 * press tip and the race click. StartTimeCount feeds a TimeSpan to the countdown widget and sets
 * the race button's look from whether time is left. OnEnable restarts the count each time the
 * panel is shown.
 */
using System;
using UnityEngine;

public class TasteRaceInfoPanelView : MonoBehaviour {
    [SerializeField]
    private TextureRegion[] hardLevelTextures;
    // --标题
    [SerializeField]
    private NativeTextSprite _title;
    // --锁
    [SerializeField] private GameObject _lockButton;
    // ==开始比赛按钮
    [SerializeField]
    private CommonButtonWithMask _raceButton;
    // --品牌logo
    [SerializeField]
    private BrandLogoView _carLogo;
    // --品牌名字
    [SerializeField]
    private NativeTextSprite _carName;
    // ==汽车图片
    [SerializeField]
    private Sprite _carImage;
    // --难度显示，星星
    [SerializeField]
    private NativeTextSprite _difficultyText;
    // --获得奖励
    [SerializeField]
    private AwardView _awardView;

    // 难度星星控件
    [SerializeField]
    private Sprite[] _difficultyBar = new Sprite[4];
    private string[] _difficultyLabel = new[] { "CareerEasy", "CareerChallenge", "CareerHard", "CareerExtreme" };

    // 显示消耗油量
    [SerializeField] private NativeTextSprite _oilCost;

    // 开始比赛的按钮背景
    [SerializeField] private GameObject _challengeBottom;
    // 倒计时
    [SerializeField] private CommonTimeView _challengeTime;
    // 油量显示的容器
    [SerializeField] private GameObject _oilWrapper;
    private System.Collections.Generic.List<UnityEngine.GameObject> _materials;
    // 当前比赛状态
    private CareerNPCState _state;

    /// <summary>
    /// Sets the countdown format before any count starts, then registers press and release
    /// handlers. These show the daily-challenge tip only in the Compelete state.
    /// </summary>
    private void Awake()
    {
        // 绑定倒计时显示方法
        _challengeTime.SetTimeFormat(_challengeTime.GetTimeFormat1, string.Empty);
        _raceButton.delegateOnDown += delegate
        {
            // 按下按钮后显示tips
            if (_state == CareerNPCState.Compelete)
            {
                HelpTip.Show(_raceButton.transform, StringConfig.GetString("TipsDailyChallengeRaceTimes"), _raceButton.transform.position);
            }
        };
        _raceButton.delegateOnUp += delegate
        {
            // 释放按钮后隐藏tips
            if (_state == CareerNPCState.Compelete)
            {
                HelpTip.Hide();
            }
        };
    }

    // 挑战赛界面弹出时重新开始倒计时
    private void OnEnable()
    {
        // Runs on every enable, so the countdown widget restarts whenever the panel reappears.
        // Awake runs first on the first enable, so the format is already set.
        _challengeTime.ReStartTimeCount();
    }

    // 车辆图片
    public TextureRegion carImage
    {
        set
        {
            _carImage.SetImageRegion(value);
        }
    }

    // 油量消耗
    public int oilCost
    {
        set
        {
            _oilCost.text = "-" + value.ToString();
        }
    }

    // 设置剩余时间
    private TimeSpan tasteTimeLeft
    {
        set
        {
            // Zero or negative time shows 0:0:0 and leaves the button enabled without a shader
            // change. Positive time shows the remainder and greys the button, which still stays
            // enabled.
            if (value.TotalSeconds <= 0)
            {
                _challengeTime.timeRemain = new TimeSpan(0, 0, 0);
                _raceButton.buttonEnabled = true;
                return;
            }
            _challengeTime.timeRemain = value;
            _raceButton.buttonEnabled = true;
            _raceButton.GetComponent<Sprite9>().ChangeShaderTo("DragRacing/GreyScale");
        }
    }

    // 启动倒计时
    public void StartTimeCount(TimeSpan timeSpan, Action onDone)
    {
        // The setter runs first to update the button look and the displayed time. The same span
        // then starts the widget's count, with onDone handed to CommonTimeView.
        tasteTimeLeft = timeSpan;
        _challengeTime.StartTimeCount(timeSpan, onDone);
    }

    // 向开始比赛按钮绑定方法
    public void SetRaceEvent(Action delegateClick)
    {
        _raceButton.touchableObject.SetClickEvent(delegate
        {
            // The action runs only in the UNLOCK state. In Compelete a click does nothing here,
            // and the press tip from Awake is the only response.
            if (_state == CareerNPCState.UNLOCK && delegateClick != null)
            {
                delegateClick();
            }
        });
    }

    // 设置车辆信息，车辆logo，车辆名字
    public void SetCarInfo(string carLogoName, string carName)
    {
        _carLogo.logoName = carLogoName;
        _carName.text = carName.ToUpperInvariant();
        float x = (_carName.textMesh.LocalSize.x * _carName.transform.localScale.x + 16) / -2;
        // The same centring as width plus 16, halved and negated, puts the logo left of the name.
        // Here y is fixed at 112 instead of kept.
        _carLogo.transform.localPosition = new Vector3(x, 112, -1);
    }

    // 设置当赛事难度
    public DifficultyLevel difficultyLevel
    {
        set
        {
            _difficultyText.text = StringConfig.GetString(_difficultyLabel[(int)value]);
            // For a value of 3 all four bars show; for 0 only the first. Each bar takes the
            // texture for the chosen level.
            for (int i = 0; i < 4; i++)
            {
                _difficultyBar[i].gameObject.SetActive(i <= (int)value);
                _difficultyBar[i].SetImageRegion(hardLevelTextures[(int)value]);
            }
        }
    }

    public AwardView awardView
    {
        get
        {
            return _awardView;
        }
    }

    // 根据state来控制显示
    public CareerNPCState careerNPCState
    {
        set
        {
            // The two unlocked states differ in oil placement, y -165 against -156, and in
            // countdown visibility. The countdown is hidden in UNLOCK and shown in Compelete,
            // where the button is also greyed.
            switch (value)
            {
                case CareerNPCState.LOCK:
                    _lockButton.SetActive(true);
                    _raceButton.gameObject.SetActive(false);
                    // 显示挑战所需物品界面
                    _challengeBottom.SetActive(true);
                    break;
                case CareerNPCState.UNLOCK:
                    _lockButton.SetActive(false);
                    _raceButton.gameObject.SetActive(true);
                    _raceButton.buttonEnabled = true;
                    // 显示挑战所需物品界面
                    _challengeBottom.SetActive(true);
                    // 调整油量显示的位置
                    _oilWrapper.transform.localPosition = new Vector3(-8f, -165f, -3f);
                    // 隐藏倒计时
                    _challengeTime.gameObject.SetActive(false);
                    break;
                case CareerNPCState.Compelete:
                    _lockButton.SetActive(false);
                    _raceButton.gameObject.SetActive(true);
                    _raceButton.buttonEnabled = true;
                    _raceButton.GetComponent<Sprite9>().ChangeShaderTo("DragRacing/GreyScale");
                    // 显示挑战所需物品界面
                    _challengeBottom.SetActive(true);
                    // 调整油量显示的位置
                    _oilWrapper.transform.localPosition = new Vector3(-8f, -156f, -3f);
                    // 显示倒计时
                    _challengeTime.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
            // Stored even when the value matches no case, so SetRaceEvent and the tips follow it.
            _state = value;
        }
    }
}

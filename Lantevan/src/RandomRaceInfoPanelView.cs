/*
 * Shows the info card for a random race: the NPC, the car, the tier and score, the difficulty
 * stars, the remaining race count and the oil cost. A caller pushes each value through a
 * write-only property or setter into a serialized child widget. The careerNPCState setter picks
 * which of the lock button, race button and bottom wrapper are shown, then stores the state in
 * _state. The press and release handlers registered in Awake read _state, so the race-times tip
 * appears only while the state is Compelete. Click actions come from the caller through
 * SetRaceEvent and SetWarningEvent.
 */
using System;
using UnityEngine;

public class RandomRaceInfoPanelView : MonoBehaviour {
    // 星星贴图数组
    [SerializeField]
    private TextureRegion[] hardLevelTextures;
    // --绿色警告标识
    [SerializeField]
    private TextureRegion warningIconGreen;
    // --红色警告标识
    [SerializeField]
    private TextureRegion warningIconRed;
    // --标题
    [SerializeField] private NativeTextSprite _title;
    // --锁
    [SerializeField] private GameObject _lockButton;
    // --开始比赛按钮
    [SerializeField] private CommonButtonWithMask _raceButton;

    // --品牌logo
    [SerializeField]
    private BrandLogoView _carLogo;
    // ==汽车名字
    [SerializeField] private NativeTextSprite _carName;
    // --npc的头像
    [SerializeField] private AvatarLoader _avartar;
    // --npc的名字
    [SerializeField] private NativeTextSprite _npcName;
    // --npc的年龄
    [SerializeField] private NativeTextSprite _npcAge;
    // --npc的说明
    [SerializeField] private NativeTextSprite _npcDescription;
    // --T级背景
    [SerializeField] private Rect9Mesh tierBar;
    // --T文字
    [SerializeField] private NativeTextSprite _tierText;
    // --积分
    [SerializeField] private NativeTextSprite _scoreText;

    // --警告图片
    [SerializeField]
    private TouchableObject _warningIcon;
    // --难度等级
    [SerializeField]
    private NativeTextSprite _difficultyText;
    // --剩余次数
    [SerializeField] private NativeTextSprite _leftTimes;
    // --奖励
    [SerializeField] private AwardView _awardView;

    // 难度控件，需要根据难度显示出相应的星星
    [SerializeField]
    private Sprite[] _difficultyBar = new Sprite[4];
    /// <summary>
    /// StringConfig keys indexed by the integer value of DifficultyLevel. The enum must therefore
    /// map 0 to 3 in this order, or the lookup picks the wrong label or goes out of range.
    /// </summary>
    private string[] _difficultyLabel = new[] { "CareerEasy", "CareerChallenge", "CareerHard", "CareerExtreme" };

    // 开始比赛的按钮背景
    [SerializeField] private GameObject _bottomWrapper;
    // 显示消耗油量
    [SerializeField] private NativeTextSprite _oilCost;

    /// <summary>
    /// Last value given to careerNPCState. The Awake handlers read it at press time, so a later
    /// state change takes effect without rebinding.
    /// </summary>
    private CareerNPCState _state;

    public int avartarId
    {
        set
        {
            _avartar.SetAvatarID(value, 0, string.Empty);
        }
    }

    public string npcName
    {
        set
        {
            // The name is clipped to a width of 100 units rather than scaled.
            _npcName.SetClipTextWithLimitWidth(value, 100f);
        }
    }

    public int npcAge
    {
        set
        {
            // For age 25 this gives the localized label, a space, then "25". TextScaleFit then
            // refits, so longer text shrinks to fit the box.
            _npcAge.text = StringConfig.GetString("CareerRandomRaceNpcAge") + " " + value;
            _npcAge.GetComponent<TextScaleFit>().Fit();
        }
    }

    public string npcDescription
    {
        set
        {
            _npcDescription.text = value;
            _npcDescription.GetComponent<TextScaleFit>().Fit();
        }
    }

    // 主界面剩余次数
    public int leftTimes
    {
        set
        {
            _leftTimes.text = value.ToString();
            //当剩余次数为0时显示红色
            if (value == 0)
            {
                // Only a count of exactly zero turns red. Any other value, including a negative
                // one, uses the fixed light grey.
                _leftTimes.textMesh.Color = Color.red;
            }
            else
            {
                _leftTimes.textMesh.Color = new Color(0.9137255f, 0.9137255f, 0.9137255f, 1f);
            }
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

    private void Awake()
    {
        // Registered once per instance. The tip shows and hides only in the Compelete state; in
        // other states pressing does nothing extra.
        _raceButton.delegateOnDown += delegate 
        {
            // 按下按钮后显示tips
            if (_state == CareerNPCState.Compelete)
            {
                HelpTip.Show(_raceButton.transform, StringConfig.GetString("TipsCareerRaceTimes"), _raceButton.transform.position);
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

    // 设置开始比赛按钮事件绑定
    public void SetRaceEvent(Action delegateClick)
    {
        // The wrapper checks for null at click time, not at bind time. It does not look at _state,
        // so the action runs on every click of the visible button. Each call replaces the earlier
        // click event.
        _raceButton.touchableObject.SetClickEvent(delegate
        {
            if (delegateClick != null)
            {
                delegateClick();
            }
        });
    }

    // 设置车的信息，参数一logo位置，参数二车名
    public void SetCarInfo(string carLogoName, string carName)
    {
        _carLogo.logoName = carLogoName;
        _carName.text = carName.ToUpperInvariant();
        // Centres the logo and name as a pair. For a name 200 units wide at scale 1, x = -(200 +
        // 16) / 2 = -108. The logo therefore sits half the scaled name width plus 8 units left of
        // centre; y is kept and z is set to -1.
        float x = (_carName.textMesh.LocalSize.x * _carName.transform.localScale.x + 16) / -2;
        _carLogo.transform.localPosition = new Vector3(x, _carLogo.transform.localPosition.y, -1);
    }

    // 警告按钮点击设置
    public void SetWarningEvent(Action delegateOnClick)
    {
        _warningIcon.SetClickEvent(delegate {
            if (delegateOnClick != null)
            {
                delegateOnClick();
            }
        });
    }

    public void SetTierAndScore(int tier, int score)
    {
        // The tier is zero-based: 0 shows "T1". The same index picks the bar colour from
        // GameConstant.ColorsForT, so it must be inside that array.
        _tierText.text = "T" + (tier + 1).ToString();
        _scoreText.text = score.ToString();
        // 重新缩放积分
        _scoreText.GetComponent<TextScaleFit>().Fit();
        tierBar.Color = GameConstant.ColorsForT[tier];
    }

    // 设置难度
    public DifficultyLevel difficultyLevel
    {
        set
        {
            _difficultyText.text = StringConfig.GetString(_difficultyLabel[(int)value]);
            // For a value of 1, bars 0 and 1 are shown and bars 2 and 3 hidden. Every bar, visible
            // or not, gets the texture for the chosen level, so hardLevelTextures needs at least
            // four entries.
            for (int i = 0; i < 4; i++)
            {
                // 所有难度都要显示ok的那个数也要保持显示
                _difficultyBar[i].gameObject.SetActive(i <= (int)value);
                _difficultyBar[i].SetImageRegion(hardLevelTextures[(int)value]);
            }
            // HARD and any later level use the red icon, and the return skips the green one.
            // Earlier levels fall through to green.
            if (value >= DifficultyLevel.HARD)
            {
                _warningIcon.sprite.SetImageRegion(warningIconRed);
                return;
            }
            _warningIcon.sprite.SetImageRegion(warningIconGreen);
        }
    }

    // 获得奖励
    public AwardView awardView
    {
        get
        {
            return _awardView;
        }
    }

    // 设置是否显示警告图标
    public bool needWarning
    {
        set
        {
            // Controls only visibility. The icon's colour is set separately by difficultyLevel, so
            // the two setters can be called in either order.
            _warningIcon.gameObject.SetActive(value);
        }
    }

    // set中设定信息，接下来根据这个信息来显示其他界面
    public CareerNPCState careerNPCState
    {
        set
        {
            // Every handled state shows the bottom wrapper. LOCK swaps the race button for the
            // lock. Compelete keeps the button enabled but applies the greyscale shader. Any other
            // value changes nothing on screen.
            switch (value)
            {
                case CareerNPCState.LOCK:
                    _lockButton.SetActive(true);
                    _raceButton.gameObject.SetActive(false);
                    _bottomWrapper.SetActive(true);
                    break;
                case CareerNPCState.UNLOCK:
                    _lockButton.SetActive(false);
                    _raceButton.gameObject.SetActive(true);
                    _raceButton.buttonEnabled = true;
                    _bottomWrapper.SetActive(true);
                    break;
                case CareerNPCState.Compelete:
                    _lockButton.SetActive(false);
                    _raceButton.gameObject.SetActive(true);
                    _raceButton.buttonEnabled = true;
                    _raceButton.GetComponent<Sprite9>().ChangeShaderTo("DragRacing/GreyScale");
                    _bottomWrapper.SetActive(true);
                    break;
                default:
                    break;
            }
            // Stored after the switch, even for values the switch does not handle.
            _state = value;
        }
    }
}

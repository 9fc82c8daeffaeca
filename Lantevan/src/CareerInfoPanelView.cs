/*
 * Displays one career NPC race: stage title, car logo, name and image, tier and score, difficulty
 * bars, awards, experience, oil cost, material rewards, and a race button whose look follows the
 * lock state. Values arrive through setters called by CareerInfoPanelAssemblyControl. The last
 * state set through careerNPCState is kept so that the race button's press handlers can show a
 * help tip for a completed race.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

public class CareerInfoPanelView : MonoBehaviour
{
    #region SerializeField
    [SerializeField]
    private GameObject PrefabMaterialBox = null;

    [SerializeField]
    private Sprite[] _difficultyBar = new Sprite[4];

    [SerializeField]
    private TextureRegion warningIconGreen;

    [SerializeField]
    private TextureRegion warningIconRed;

    [SerializeField]
    private TextureRegion[] hardLevelTextures;

    [SerializeField]
    private NativeTextSprite _title = null;

    [SerializeField]
    private GameObject _lockButton = null;

    [SerializeField]
    private CommonButtonWithMask _raceButton = null;

    [SerializeField]
    private BrandLogoView _carLogo = null;

    [SerializeField]
    private NativeTextSprite _carName = null;

    [SerializeField]
    private Sprite _carImage = null;

    [SerializeField]
    private Rect9Mesh tierBar = null;

    [SerializeField]
    private NativeTextSprite _tierText = null;

    [SerializeField]
    private NativeTextSprite _scoreText = null;

    [SerializeField]
    private TouchableObject _warningIcon;

    /// <summary>
    /// StringConfig keys indexed by (int)DifficultyLevel; the four entries pair with the four
    /// difficulty bars.
    /// </summary>
    private string[] _difficultyLabel = new string[]
            {"CareerEasy","CareerChallenge","CareerHard","CareerExtreme" };

    [SerializeField]
    private NativeTextSprite _difficultyText = null;

    [SerializeField]
    private NativeTextSprite _leftTimes = null;

    [SerializeField]
    private NativeTextSprite _addExp;

    [SerializeField]
    private NativeTextSprite _addExpBig = null;

    [SerializeField]
    private AwardView _awardView = null;

    [SerializeField]
    private AwardView _awardViewBig;

    [SerializeField]
    private NativeTextSprite _oilCost = null;

    [SerializeField]
    private GameObject _oilWrapper = null;

    [SerializeField]
    private GameObject _bottomWrapper = null;

    [SerializeField]
    private GameObject _noMaterialWrapper = null;

    [SerializeField]
    private GameObject _normalWrapper = null;

    #endregion

    private List<GameObject> _materials = null;

    private CareerNPCState _state;

    public GameObject warningIcon
    {
        get
        {
            return _warningIcon.gameObject;
        }
    }

    private void Awake()
    {
        InitialMaterialBox();

        // Press and release show and hide a tip only in Compelete state; _state is read at press
        // time, not when the handler is added.
        _raceButton.delegateOnDown += () =>
            {
                if (_state == CareerNPCState.Compelete)
                {
                    HelpTip.Show(_raceButton.transform, StringConfig.GetString("TipsCareerRaceTimes"), _raceButton.transform.position);
                }
            };

        _raceButton.delegateOnUp += () =>
            {
                if (_state == CareerNPCState.Compelete)
                {
                    HelpTip.Hide();
                }
            };
            
    }

    private void InitialMaterialBox()
    {
        // Guarded so that Awake and the material setters can each call it while the four boxes are
        // built only once. Positions step 47 apart, e.g. i 0 at x 245 and i 3 at x 386, all at y
        // -94.
        if (_materials == null || _materials.Count == 0)
        {
            _materials = new List<GameObject>();
            for (int i = 0; i < 4; ++i)
            {
                var go = Instantiate(PrefabMaterialBox) as GameObject;
                go.transform.parent = _bottomWrapper.transform;
                go.transform.localPosition = new Vector3(245 + 47 * i, -94, -2);
                _materials.Add(go);
            }
        }
    }

    public TextureRegion carImage
    {
        set
        {
            _carImage.SetImageRegion(value);
        }
    }

    public int leftTimes
    {
        set
        {
            _leftTimes.text = value.ToString();
            // A count of zero turns the text red; any other value uses a fixed colour.
            if (value == 0)
            {
                _leftTimes.textMesh.Color = Color.red;
            }
            else
            {
                _leftTimes.textMesh.Color = new Color(0.9137255f, 0.9137255f, 0.9137255f, 1.0f);
            }
        }
    }

    public int oilCost
    {
        set
        {
            // Shown with a leading minus, e.g. 5 displays "-5".
            _oilCost.text = "-" + value.ToString();
        }
    }

    public void SetReward(AwardType type, int amount)
    {
        _awardView.awardType = type;
        _awardView.awardValue = amount;

        _awardViewBig.awardType = type;
        _awardViewBig.awardValue = amount;
    }

    public void SetRaceEvent(System.Action delegateClick)
    {
        _raceButton.touchableObject.SetClickEvent(() =>
        {
            if (delegateClick != null)
            {
                delegateClick();
            }
        });

    }

    public void SetRound(int current, int max, bool isFinished)
    {
        _title.text = StringConfig.GetString("CareerStage") + " " + current.ToString();

        // When isFinished, the remaining count is shown, oil moves to x 365 and the stage title is
        // replaced by CareerBeatBoss. Otherwise oil sits at x 304 and the title keeps the stage
        // number.
        _leftTimes.gameObject.SetActive(isFinished);

        if(isFinished)
        {
            _oilWrapper.transform.localPosition = new Vector3(365, -175, -3);

            _title.text = StringConfig.GetString("CareerBeatBoss");
        }
        else
        {
            _oilWrapper.transform.localPosition = new Vector3(304, -175, -3);
        }
        
        // Refitted last, after the title text is final.
        _title.GetComponent<TextScaleFit>().Fit();
    }

    public void SetCarInfo(string carLogoName, string carName)
    {
        _carLogo.logoName = carLogoName;
        _carName.text = carName.ToUpperInvariant();

        // Centres the logo left of the name: offset is -(scaled name width + 16) / 2, e.g. width
        // 120 at scale 1 gives -68.
        float offset = (_carName.textMesh.LocalSize.x * _carName.transform.localScale.x + 16) / -2;

        _carLogo.transform.localPosition = new Vector3(offset, 112, -1);
    }

    public void SetWarningEvent(System.Action delegateOnClick)
    {
        _warningIcon.SetClickEvent(() =>
        {
            if (delegateOnClick != null)
            {
                delegateOnClick();
            }
        });
    }

    public void SetTierAndScore(int tier, int score)
    {
        // tier is zero-based: 0 shows "T1" and picks ColorsForT[0].
        _tierText.text = "T" + (tier + 1).ToString();
        _scoreText.text = score.ToString();

        _scoreText.GetComponent<TextScaleFit>().Fit();

        tierBar.Color = GameConstant.ColorsForT[tier];
    }

    public void SetMaterialCount(int count)
    {
        InitialMaterialBox();
        // Always walks all four boxes, so a count above four still shows all four.
        for (int i = 0; i < 4; ++i)
        {
            _materials[i].gameObject.SetActive(i < count);
        }

        // Zero materials swaps the normal wrapper for the no-material wrapper.
        if (count == 0)
        {
            _noMaterialWrapper.SetActive(true);
            _normalWrapper.SetActive(false);
        }
        else
        {
            _noMaterialWrapper.SetActive(false);
            _normalWrapper.SetActive(true);
        }
    }

    public void SetMaterialImage(int index, TextureRegion region)
    {
        InitialMaterialBox();
        // Expects each box to have a child named "Image" carrying a Sprite.
        _materials[index].transform.Find("Image").GetComponent<Sprite>().SetImageRegion(region);
    }

    public DifficultyLevel difficultyLevel
    {
        set
        {
            // Example: a value that casts to 2 shows bars 0 to 2, all with hardLevelTextures[2].
            // The warning icon turns red at HARD or above and green below.
            _difficultyText.text = StringConfig.GetString(_difficultyLabel[(int)value]);

            for(int i = 0; i < 4 ; ++ i)
            {
                _difficultyBar[i].gameObject.SetActive(i <= (int)value);

                _difficultyBar[i].SetImageRegion(hardLevelTextures[(int)value]);
            }

            if ((int)value >= (int)DifficultyLevel.HARD)
            {
                _warningIcon.sprite.SetImageRegion(warningIconRed);
            }
            else
            {
                _warningIcon.sprite.SetImageRegion(warningIconGreen);
            }                
        }
    }

    public bool needWarning
    {
        set
        {
            _warningIcon.gameObject.SetActive(value);
        }
    }

    public int gainExperience
    {
        set
        {
            _addExp.text = "+" + value;
            _addExpBig.text = "+" + value;
        }
    }

    public CareerNPCState careerNPCState
    {
        set
        {
            // LOCK shows the lock button in place of the race button. UNLOCK and Compelete both
            // show an enabled race button, with Compelete using a grey-scale shader.
            switch (value)
            {
                case CareerNPCState.LOCK:
                    _lockButton.SetActive(true);
                    _raceButton.gameObject.SetActive(false);
                    break;
                case CareerNPCState.UNLOCK:
                    _lockButton.SetActive(false);
                    _raceButton.gameObject.SetActive(true);
                    _raceButton.buttonEnabled = true;
                    _raceButton.GetComponent<Sprite9>().ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    break;
                case CareerNPCState.Compelete:
                    _lockButton.SetActive(false);
                    _raceButton.gameObject.SetActive(true);
                    _raceButton.buttonEnabled = true;
                    _raceButton.GetComponent<Sprite9>().ChangeShaderTo("DragRacing/GreyScale");
                    break;
                default:
                    break;
            }

            // Stored after the switch so that the press handlers added in Awake see the new state.
            _state = value;
        }
    }

    public CommonButtonWithMask raceButton
    {
        get
        {
            return _raceButton;
        }
    }
}

/*
 * Displays one racer's column in the versus panel: car image, avatar, name, car details, finish
 * time, finish speed, times to 60 and 100, and optional new-record badges. Awake finds its text
 * and image children by fixed names and creates the avatar from a prefab, so those children must
 * exist under exactly these names. Number setters format values and show dashes for zero or less,
 * while SingleInitForMine, SingleInitForOpponent and isWinner choose the text colour and whether
 * tPanel shows. AniInit hides the results, and AniMoveResults reveals them one after another,
 * rolling the finish time up from zero.
 */
using UnityEngine;
using System.Collections;

public class VSPanelRacerView : MonoBehaviour {

    public TPanelView tPanel;

	private Sprite            _carImage;
	
    [SerializeField]
    private GameObject PrefabAvatarView;
	private AvatarView        _avatar;
    [SerializeField]
    private GameObject _avatarBar;

	private NativeTextSprite  _textRacerName;
	private NativeTextSprite  _textCarBrand;
	private NativeTextSprite  _textCarType;
    private NativeTextSprite _textFinishTime;
    /// <summary>
    /// Target of the finish-time roll in _AniMoveResults. It is cached even when zero or negative.
    /// </summary>
    private float _finishTime;
    /// <summary>
    /// True only after SingleInitForOpponent. While it is set, _AniMoveResults skips the roll and
    /// its sound, so the dashes stay.
    /// </summary>
    private bool _isSingleForOpponent;
	
	private NativeTextSprite   _textFinishSpeed;
	private NativeTextSprite   _textTimeTo60;
	private NativeTextSprite   _textTimeTo100;

    [SerializeField]
    private Sprite             _newFinishTime;

    [SerializeField]
    private Sprite             _newFinishSpeed;
    [SerializeField]
    private Sprite             _newTimeTo60;

    [SerializeField]
    private Sprite             _newTimeTo100;


    
    /// <summary>
    /// Duration of each result slide and the pause between them.
    /// </summary>
    private float _timeAniMoveResults = 0.2f;

    /// <summary>
    /// Duration of the finish-time roll from 0 to the cached value.
    /// </summary>
    private float _timeAniRollFinishTime = 0.6f;

	void Awake(){
		
		_carImage = transform.Find("CarImage").GetComponent<Sprite>();
		
		_textRacerName  = transform.Find("TextRacerName").GetComponent<NativeTextSprite>();
		_textCarBrand   = transform.Find("TextCarBrand").GetComponent<NativeTextSprite>();
		_textCarType    = transform.Find("TextCarType").GetComponent<NativeTextSprite>();
        _textFinishTime = transform.Find("TextFinishTime").GetComponent<NativeTextSprite>();
		
		_textFinishSpeed = transform.Find("TextFinishSpeed").GetComponent<NativeTextSprite>();
		_textTimeTo60    = transform.Find("TextTimeTo60").GetComponent<NativeTextSprite>();
		_textTimeTo100   = transform.Find("TextTimeTo100").GetComponent<NativeTextSprite>();

        // Every record badge starts hidden, and each setter ignores a badge that is not assigned.
        isNewFinishTime = false;
        isNewFinishSpeed = false;
        isNewTimeTo60 = false;
        isNewTimeTo100 = false;

        // The avatar is shrunk to 0.42 and placed at (-70, 106.3) in front of the bar at z -3.
        _avatar = (GameObject.Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
        _avatar.transform.parent = _avatarBar.transform;
        _avatar.transform.localScale = new Vector3(0.42f, 0.42f, 1f);
        _avatar.transform.localPosition = new Vector3(-70f, 106.3f, -3f);
        _avatar.clip = false;
        _avatar.hasFrame = true;
		
	}

    public TextureRegion carImage
    {
        set {
            _carImage.SetImageRegion(value);
        }
    }

    public AvatarView avatarView
    {
        get {
            return _avatar;
        }
    }

    public string racerName
    {
        set {
            _textRacerName.SetClipTextWithLimitWidth(value, 200f);
        }
    }

    public string carBrand
    {
        set {
            _textCarBrand.text = value;
        }
    }

    public string carType
    {
        set {
            _textCarType.SetClipTextWithLimitWidth(value, 250f);
        }
    }

    /// <summary>
    /// A positive value is shown with at least one integer digit and three decimals, so 9.8765
    /// becomes "9.877  s". Zero or a negative value shows "----  s".
    /// </summary>
    public float finishTime
    {
        set {

            if (value > 0f)
            {
                _textFinishTime.text = value.ToString("#0.000") + "  s";
            }
            else 
            {
                _textFinishTime.text = "----  s";
            }

            _finishTime = value;
        }
    }

    /// <summary>
    /// F0 rounds to a whole number, so 241.6 becomes "242".
    /// </summary>
    public float finishSpeed
    {
        set {

            if (value > 0f)
            {
                _textFinishSpeed.text = value.ToString("F0");
            }
            else 
            {
                _textFinishSpeed.text = "----";
            }
        }
    }

    /// <summary>
    /// F3 keeps three decimals, so 4.2 becomes "4.200".
    /// </summary>
    public float timeTo60
    {
        set {

            if (value > 0f)
            {
                _textTimeTo60.text = value.ToString("F3");
            }
            else 
            {
                _textTimeTo60.text = "----";
            }
        }
    }

    public float timeTo100
    {
        set {

            if (value > 0f)
            {
                _textTimeTo100.text = value.ToString("F3");
            }
            else 
            {
                _textTimeTo100.text = "----";
            }
        }
    }

    /// <summary>
    /// The null check makes the badge optional, and value only toggles its GameObject.
    /// </summary>
    public bool isNewFinishTime
    {
        set {

            if ((_newFinishTime != null))
            {
                _newFinishTime.gameObject.SetActive(value);
            }
        }
    }

    public bool isNewFinishSpeed
    {
        set {

            if ((_newFinishSpeed != null))
            {
                _newFinishSpeed.gameObject.SetActive(value);
            }
        }
    }

    public bool isNewTimeTo60
    {
        set {

            if ((_newTimeTo60 != null))
            {
                _newTimeTo60.gameObject.SetActive(value);
            }
        }
    }

    public bool isNewTimeTo100
    {
        set {

            if ((_newTimeTo100 != null))
            {
                _newTimeTo100.gameObject.SetActive(value);
            }
        }
    }

    
    /// <summary>
    /// Only the finish time is recoloured; the other texts keep their colour.
    /// </summary>
    private void SetTextColor(Color color)
    {
        _textFinishTime.textMesh.Color = color;
    }
    
    public void SingleInitForMine()
    {
        SetTextColor(Color.white);

		tPanel.gameObject.SetActive(true);

        _isSingleForOpponent = false;
    }

    /// <summary>
    /// Blanks the opponent column when there is no opponent. It clears the avatar, sets every text
    /// to dashes, greys the finish time, hides tPanel and marks the column so the later roll is
    /// skipped.
    /// </summary>
    public void SingleInitForOpponent()
    {
        _avatar.SetToNull();
        _textRacerName.text = "----";
        _textCarBrand.text = "----";
        _textCarType.text = "----";
        _textFinishTime.text = "----  s";
        _textFinishSpeed.text = "----";
        _textTimeTo60.text = "----";
        _textTimeTo100.text = "----";
        SetTextColor(Color.grey);
		tPanel.gameObject.SetActive(false);
        _isSingleForOpponent = true;
    }

	/// <summary>
	/// Write-only setter that undoes the single-opponent state, then shows the winner's finish time
	/// in white and the loser's in grey.
	/// </summary>
	public bool isWinner
	{
		set{
			tPanel.gameObject.SetActive(true);
			_isSingleForOpponent = false;

			if (value)
			{
				SetTextColor(Color.white);
			}
			else
			{
				SetTextColor(Color.grey);
			}

		}
	}

    public void AniInit()
    {
        // The result texts are hidden here and turned back on one by one in _AniMoveResults.
        _textFinishTime.gameObject.SetActive(false);
        _textFinishSpeed.gameObject.SetActive(false);
        _textTimeTo60.gameObject.SetActive(false);
        _textTimeTo100.gameObject.SetActive(false);

        // Only _newFinishTime is checked, but all four badges are used under it, so the badges are
        // expected to be assigned together.
        if (_newFinishTime != null)
        {
            _newFinishTime.meshWrapper.alpha = 0f;
            _newFinishSpeed.meshWrapper.alpha = 0f;
            _newTimeTo60.meshWrapper.alpha = 0f;
            _newTimeTo100.meshWrapper.alpha = 0f;
        }
    }

    public void AniMoveResults(bool isMine)
    {
        StartCoroutine(_AniMoveResults(isMine));
    }

    /// <summary>
    /// Timeline: the finish time appears at once and rolls for 0.6 s. The speed, 60 and 100 texts
    /// slide in at 0, 0.2 and 0.4 s, and the badges fade in from 0.6 to 0.8 s. x is the start
    /// position of each slide: -115 for the local player and 48 for the opponent. MoveFrom slides
    /// each text from x back to where it already sits.
    /// </summary>
    private IEnumerator _AniMoveResults(bool isMine)
    {
        float x;
        if (isMine)
            x = -115f;
        else
            x = 48f;

        _textFinishTime.gameObject.SetActive(true);

        if (!_isSingleForOpponent)
        {
            // The roll runs on this GameObject, and iTween calls OnAniRollFinishTimeUpdate by name
            // with each interpolated value.
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _finishTime, "time", _timeAniRollFinishTime, "easetype", iTween.EaseType.linear,
                                                "onupdate", "OnAniRollFinishTimeUpdate"));
            AudioController.Play("numberChange");
        }        

        _textFinishSpeed.gameObject.SetActive(true);
        iTween.MoveFrom(_textFinishSpeed.gameObject, iTween.Hash("islocal", true, "position", new Vector3(x, _textFinishSpeed.transform.localPosition.y, -1f), "time", _timeAniMoveResults, "EaseType", iTween.EaseType.easeOutExpo));
        yield return new WaitForSeconds(_timeAniMoveResults);


        _textTimeTo60.gameObject.SetActive(true);
        iTween.MoveFrom(_textTimeTo60.gameObject, iTween.Hash("islocal", true, "position", new Vector3(x, _textTimeTo60.transform.localPosition.y, -1f), "time", _timeAniMoveResults, "EaseType", iTween.EaseType.easeOutExpo));
        yield return new WaitForSeconds(_timeAniMoveResults);

        _textTimeTo100.gameObject.SetActive(true);
        iTween.MoveFrom(_textTimeTo100.gameObject, iTween.Hash("islocal", true, "position", new Vector3(x, _textTimeTo100.transform.localPosition.y, -1f), "time", _timeAniMoveResults, "EaseType", iTween.EaseType.easeOutExpo));
        yield return new WaitForSeconds(_timeAniMoveResults);

        if (_newFinishTime != null)
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", _timeAniMoveResults, "EaseType", iTween.EaseType.linear,
                                                "onupdate", "OnAniNewRecords"));
        }
    }

    /// <summary>
    /// A roll toward a zero or negative finish time shows dashes at every step.
    /// </summary>
    private void OnAniRollFinishTimeUpdate(float t)
    {
        if (t > 0f)
        {
            _textFinishTime.text = t.ToString("F3") + "  s";
        }
        else
        {
            _textFinishTime.text = "----  s";
        }
    }

    /// <summary>
    /// Applies one interpolated alpha from 0 to 1 to all four badges together.
    /// </summary>
    private void OnAniNewRecords(float a)
    {
        _newFinishTime.meshWrapper.alpha = a;
        _newFinishSpeed.meshWrapper.alpha = a;
        _newTimeTo60.meshWrapper.alpha = a;
        _newTimeTo100.meshWrapper.alpha = a;
    }
}

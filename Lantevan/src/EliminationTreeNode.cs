/*
 * One node in an elimination tree display: an avatar with overlay icons (beat, submitted, run,
 * highlight), a time bar showing a score, and a name bar. The avatar is built lazily on first
 * access of avatarSprite. That access also reparents the overlays onto it and moves it and the
 * empty background under the assembly object, so Awake's first touch of it sets up the whole
 * group. The setters toggle overlay visibility and recolour the time text depending on whether the
 * node's user is the local UserProfile user. SetHighLight stores the user id and VIP level that
 * isGray and CloneFromAvatar later read.
 */
using UnityEngine;

public class EliminationTreeNode : BaseMonoBehaviour
{
	#region define member
	[SerializeField]
	GameObject PrefabAvatarView;
	/// <summary>
	/// Null until avatarSprite first creates it.
	/// </summary>
	AvatarView _avatarSprite;

	[SerializeField]
	Sprite _beatIcon;

	[SerializeField]
	Sprite _submitIcon;

	[SerializeField]
	Sprite _runIcon;

	[SerializeField]
	Sprite _highLight;
	[SerializeField]
	TextureRegion TextureHighLight;
	[SerializeField]
	TextureRegion TextureHightLightVIP;

	/// <summary>
	/// True between the avatar's touch-down and touch-up, so NotifyTouchUpForNodes forwards an up
	/// event only to a node that saw the down.
	/// </summary>
	bool _isDown;

	[SerializeField]
	GameObject _timeBar;

	[SerializeField]
	Sprite _timeBarBG;
	
	[SerializeField]
	TextureRegion TextureTimeBarBGMe;
	[SerializeField]
	TextureRegion TextureTimeBarBGOther;

	[SerializeField]
	NativeTextSprite _time;

	[SerializeField]
	GameObject _emptyBg;

	[SerializeField]
	GameObject _assembly;

    [SerializeField]
    GameObject _nameBar;

    [SerializeField]
    NativeTextSprite _name;

    bool _isSubmitted = false;

    bool _isRun = false;

    /// <summary>
    /// Set only by SetHighLight; it stays 0 until then, and isGray compares it against the local
    /// user id.
    /// </summary>
    int _userID;
    int _vipLevel;

    Color _timeColorWin = Color.white;
    Color _timeColorLose = new Color(146/255f,146/255f,146/255f);

    Color _timeColorMe = new Color(253/255f,216/255f,124/255f);

    string _nameText = "Name";
	#endregion
	
	#region unity method
	void Awake()
	{
		// This first access instantiates the avatar and reparents the overlays before the icons
		// below are hidden.
		isEmpty = true;
		_beatIcon.gameObject.SetActive(false);
		_submitIcon.gameObject.SetActive(false);
		_runIcon.gameObject.SetActive(false);
		_highLight.gameObject.SetActive(false);
		avatarSprite.touchableObject.SetDownEvent(()=>
		{
			_isDown = true;
			return false;
		});

		avatarSprite.touchableObject.SetUpEvent(()=>
		{
			_isDown = false;
			
		});

		isGray = false;
		showTimeBar = false;

		// Zero makes timeScore show the placeholder dashes instead of a time.
		timeScore = 0;
		
	}

	
	#endregion

	#region public method
	public void NotifyTouchUpForNodes(TouchWrapper w)
	{
		if(_isDown)
		{
			avatarSprite.touchableObject.NotifyUp(w);
		}
	}

	public AvatarView avatarSprite{
		get{
			if(_avatarSprite == null)
			{
				_avatarSprite = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
				_avatarSprite.transform.parent = transform;
				_avatarSprite.transform.localScale = new Vector3(0.42f,0.42f,1f);
				_avatarSprite.transform.localPosition = new Vector3(0,0,-2.5f);
				_avatarSprite.clip = false;
				_avatarSprite.hasFrame = true;
				_avatarSprite.gameObject.AddComponent<TouchableObject>();
				
				// The overlays become children of the avatar, so they follow it and are hidden
				// with it when isEmpty deactivates it.
				_beatIcon.transform.parent = _avatarSprite.transform;
				_submitIcon.transform.parent = _avatarSprite.transform;
				_runIcon.transform.parent = _avatarSprite.transform;
				_highLight.transform.parent = _avatarSprite.transform;
				_timeBar.transform.parent = _avatarSprite.transform;
                _nameBar.transform.parent = _avatarSprite.transform;

				// The avatar is moved under the assembly only after the overlays are attached, so
				// the whole group sits there next to the empty background.
				_avatarSprite.transform.parent = _assembly.transform;
				_emptyBg.transform.parent = _assembly.transform;
			}
			
			return _avatarSprite;
		}
	}

	public bool isGray{
		set{
			_beatIcon.gameObject.SetActive(value);
			// The beat icon follows the value. The local user's own node is never greyed and keeps
			// its own time colour. Other users get the grey shader and grey text when true, and
			// the normal shader and white text when false.
			if(value)
			{
                if(userID != UserProfile.userId)
                {
				    avatarSprite.isGray = true;
					avatarSprite.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale" ,SendMessageOptions.DontRequireReceiver);
					_time.textMesh.Color = _timeColorLose;
                }
                else
                {
                    avatarSprite.isGray = false;
                    avatarSprite.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor" ,SendMessageOptions.DontRequireReceiver);
                    _time.textMesh.Color = _timeColorMe;
                }
			}
			else
			{
                if(userID != UserProfile.userId)
                {
				    avatarSprite.isGray = false;
					avatarSprite.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor" ,SendMessageOptions.DontRequireReceiver);
					_time.textMesh.Color = _timeColorWin;
                }
                else
                {
                    avatarSprite.isGray = false;
                    avatarSprite.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor" ,SendMessageOptions.DontRequireReceiver);
                    _time.textMesh.Color = _timeColorMe;
                }
			}
		}
	}

	public bool isEmpty{
		set{
			// Deactivating the avatar also hides every overlay attached to it; the empty
			// background stays as it is.
			avatarSprite.gameObject.SetActive(!value);
		}
	}

    public bool isSubmitted
    {
        get
        {
            return _isSubmitted;
        }

        set
        {
            _isSubmitted = value;
            _submitIcon.gameObject.SetActive(value);
        }
    }

    public bool isRun
    {
        get
        {
            return _isRun;
        }

        set
        {
            _isRun = value;
            _runIcon.gameObject.SetActive(value);
        }
    }

    public void CloneFromAvatar(EliminationTreeNode other)
    {
        // Avatar identity and VIP level come from the other node's avatar, but the highlight uses
        // the other node's stored userID and vipLevel, which stay 0 if SetHighLight never ran
        // there.
        avatarSprite.SetAvatarID(other.avatarSprite.avatarID,other.avatarSprite.userID,other.avatarSprite.avatarURL,false);
        avatarSprite.vipLevel = other.avatarSprite.vipLevel;
        SetHighLight(other.userID,other.vipLevel);
        playerName = other.playerName;
    }

    public void SetHighLight(int userID,int vipLevel)
    {
        _userID = userID;
        _vipLevel = vipLevel;
        _highLight.gameObject.SetActive(userID == UserProfile.userId);
        // Example: vipLevel 1 to 6 gives (vipLevel-1)/2 of 0 to 2, so it gets the VIP highlight
        // raised 9 units. A level of 0 or below, or 7 and above (7 gives 3), gets the plain
        // highlight at the origin.
        if(vipLevel <= 0)
        {
            _highLight.SetImageRegion(TextureHighLight);
            _highLight.transform.localPosition = new Vector3(0,0,-1.5f);
        }
        else if((vipLevel-1)/2 == 0)
        {
            _highLight.SetImageRegion(TextureHightLightVIP);
            _highLight.transform.localPosition = new Vector3(0,9f,-1.5f);   
        }
        else if((vipLevel-1)/2 == 1)
        {
            _highLight.SetImageRegion(TextureHightLightVIP);
            _highLight.transform.localPosition = new Vector3(0,9f,-1.5f);
        }
        else if((vipLevel-1)/2 == 2)
        {
            _highLight.SetImageRegion(TextureHightLightVIP);
            _highLight.transform.localPosition = new Vector3(0,9f,-1.5f);
        }
        else
        {
            _highLight.SetImageRegion(TextureHighLight);
            _highLight.transform.localPosition = new Vector3(0,0,-1.5f);
        }
        // Only the local user's time colour is set here; for other users the colour is left to
        // isGray.
        if(userID == UserProfile.userId)
        {
            _timeBarBG.SetImageRegion(TextureTimeBarBGMe);
            _time.textMesh.Color = _timeColorMe;
        }
        else
        {
            _timeBarBG.SetImageRegion(TextureTimeBarBGOther);
        }
        avatarSprite.vipLevel = vipLevel;
    }

    public int userID
    {
        get
        {
            return _userID;
        }
    }

    public int vipLevel
    {
        get
        {
            return _vipLevel;
        }
    }

    public bool showTimeBar
    {
        set
        {
            _timeBar.SetActive(value);
        }

    }

    public float timeScore
    {
        set
        {
            // Example: 12.3456 shows as "12.346s"; zero or a negative value shows dashes.
            if(value > 0)
            {
                _time.text = value.ToString("F3") + "s";
            }
            else
            {
                _time.text = "----s";
            }
        }
    }

	public GameObject emptyBg
	{
		get
		{
			return _emptyBg;
		}
	}

	public GameObject assembly
	{
		get
		{
			return _assembly;
		}
	}

    public string playerName
    {
        get
        {
            return _nameText;
        }
        set
        {
            _nameText = value;
            // The displayed text is clipped to a width of 90, while the getter still returns the
            // full string.
            _name.SetClipTextWithLimitWidth(value,90f);
        }
    }
	#endregion
	
}

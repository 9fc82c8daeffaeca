/*
 * Implements one bottom-bar button: an icon image, a localized label, press feedback, a visibility
 * flag that notifies the owning panel, and a tip marker from a TipPointCreater on the same object.
 * The iconType setter configures the image and label. For the free-gold and video types, it also
 * creates a Spine animation, which hides the static icon.
 */
using UnityEngine;
using XLayouts;

public class MenuBottomPanelItemView : BaseMonoBehaviour
{
    /// <summary>
    /// The integer values index TextureIcons and IconLabels, and the panel creates one item for
    /// each value from 0 to 7.
    /// </summary>
    public enum IconType
    {
	    ActivityIcon = 0,
	    DailyTaskIcon = 1,
	    MainTaskIcon = 2,
        FriendIcon = 3,
		FreeGoldIcon = 4,
		EventIcon = 5,
		ADIcon = 6,
		VideoIcon = 7
	}

    /// <summary>
    /// Indexed by the same IconType value as TextureIcons; each entry is a key passed to
    /// StringConfig.GetString.
    /// </summary>
    string[] IconLabels = new string[]
	{
        "EventsChildren",
        "ButtomTask",
		"ButtomQuest",
		"ChatFriend",
        "ButtomOfferwall",
		"ButtomEvents",
		"ButtomAds",
		"EventsVideoEntrance"
	};

    [SerializeField]
    Sprite9 _icon;
    [SerializeField]
    NativeTextSprite _iconName;
    [SerializeField]
    TextureRegion[] TextureIcons;
    [SerializeField]
    TouchableObject _touch;
    bool _flash;
    /// <summary>
    /// Starts true so the panel's first Layout counts every item as visible.
    /// </summary>
    bool _isVisible = true;

    /// <summary>
    /// The panel sets this to its Layout method, so every isVisible change re-lays out the bar.
    /// </summary>
    public System.Action delegateOnSetVisible;

	//免费的spine动画
	[SerializeField]
	GameObject PrefabSpineFree;
	SkeletonAnimation _spineFree;
	//活动的spine动画
	[SerializeField]
	GameObject PrefabActivitySpine;
	SkeletonAnimation _spineActivity;

	[SerializeField]
	GameObject PrefabVideoSpine;
	SkeletonAnimation _spineVideo;


    /// <summary>
    /// Pressing shrinks the button to 0.9 and darkens it with an additive shader. Releasing
    /// restores 0.95 scale, which matches the panel's creation scale, and white colour. The normal
    /// shader is only restored when no TutorialBehaviour is attached, leaving the tutorial's look
    /// in place.
    /// </summary>
    void Awake()
    {
        _touch.SetDownEvent(() =>
            {
                transform.localScale = new Vector3(0.9f, 0.9f, 1f);
                _icon.ChangeShaderTo("JallaBex/UI/SpriteColorAdd");
                _icon.meshWrapper.Color = new Color(0.3f, 0.3f, 0.3f, 1);
            });
        _touch.SetUpEvent(() =>
            {
                transform.localScale = new Vector3(0.95f, 0.95f, 1f);
                if(GetComponent<TutorialBehaviour>() == null)
                    _icon.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _icon.meshWrapper.Color = new Color(1, 1, 1, 1);
            });
    }

    public IconType iconType
    {
        set
        {
            var index = (int)value;
            // An out-of-range type falls back to index 0 for both the texture and the label; for
            // example, with only six textures, VideoIcon (7) would show entry 0.
            index = (index >= TextureIcons.Length) ? 0 : index;
            _icon.SetImageRegion(TextureIcons[index]);
            _iconName.text = StringConfig.GetString(IconLabels[index]);
            _iconName.GetComponent<TextScaleFit>().Fit();

			// Reading spineFree creates the Spine object on first use and hides the static icon,
			// so the free-gold button always switches to the animation.
			if(value == IconType.FreeGoldIcon)
				spineFree.transform.localPosition = new Vector3(-1.9f,-6.8f,0);
			else if(value == IconType.VideoIcon) {
				isVideo = true;
			}
        }
    }
    public Vector2 size
    {
        set
        {
            GetComponent<XItem>().localSize = value;
        }
    }


    /// <summary>
    /// The click sound plays before the action, and a null action still plays the sound.
    /// </summary>
    public void SetClickEvent(System.Action action)
    {
        _touch.SetClickEvent(() =>
            {
                AudioController.PlayButtonClick();
                if (action != null)
                    action();
            });
    }

    public bool isVisible
    {
        get
        {
            return _isVisible;
        }
        set
        {
            // The flag is stored before the callback fires so the panel's Layout reads the new
            // value.
            _isVisible = value;
            if (delegateOnSetVisible != null)
                delegateOnSetVisible();
            gameObject.SetActive(value);
        }
    }

    public int newTip
    {
        set
        {
            GetComponent<TipPointCreater>().pointView.number = value;
        }
    }
    public bool hasTip
    {
        set
        {
            var pointView = GetComponent<TipPointCreater>().pointView;
            pointView.isVisible =value;
        }
    }

	/// <summary>
	/// Lazily instantiated and parented on first access; creating it also hides the static icon, so
	/// even a call that only clears animations replaces the image.
	/// </summary>
	private SkeletonAnimation spineFree {
		get {
			if(_spineFree == null) {
				_spineFree = (Instantiate(PrefabSpineFree) as GameObject).GetComponent<SkeletonAnimation>();
				_spineFree.transform.parent = transform;
				_icon.gameObject.SetActive(false);
			}
			return _spineFree;
		}
	}

	/// <summary>
	/// True loops "gold" on track 1 above whatever track 0 holds; false clears track 1 and loops
	/// "cash" on track 0.
	/// </summary>
	public bool isSpineFreeGold {
		set {
			if(value){
				spineFree.state.SetAnimation(1, "gold", true);
			} else {
				spineFree.state.ClearTrack(1);
				spineFree.state.SetAnimation(0, "cash", true);
			}
		}
	}

	private SkeletonAnimation spineActivity {
		get {
			if(_spineActivity == null) {
				_spineActivity = (Instantiate(PrefabActivitySpine) as GameObject).GetComponent<SkeletonAnimation>();
				_spineActivity.transform.parent = transform;
				_spineActivity.transform.localScale = new Vector3(100,100,1);
				_spineActivity.transform.localPosition = new Vector3(0,-4,0);
				_icon.gameObject.SetActive(false);
			}
			return _spineActivity;
		}
	}

	private bool isActivity {
		set {
			if(value){
				spineActivity.state.SetAnimation(1, "animation" ,true);
			}
		}
	}

	/// <summary>
	/// Created on first use at 100x scale and lowered by 4 units, and it hides the static icon like
	/// the other Spine icons.
	/// </summary>
	private SkeletonAnimation spineVideo {
		get {
			if(_spineVideo == null) {
				_spineVideo = (Instantiate(PrefabVideoSpine) as GameObject).GetComponent<SkeletonAnimation>();
				_spineVideo.transform.parent = transform;
				_spineVideo.transform.localScale = new Vector3(100,100,1);
				_spineVideo.transform.localPosition = new Vector3(0,-4,0);
				_icon.gameObject.SetActive(false);
			}
			return _spineVideo;
		}
	}

	private bool isVideo {
		set {
			if(value){
				spineVideo.state.SetAnimation(1, "animation" ,true);
			}
		}
	}
}

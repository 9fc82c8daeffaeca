/*
 * Loading screen with a touch-to-continue state. A click on the background or a call to Done marks
 * it clicked and ends the wait for touch, and callers read that through isClicked and
 * isWaitForTouch. Progress is shown as a whole percentage in a text label. A feedback menu is
 * created on first access and placed under the bottom region.
 */
using UnityEngine;
public class BootstrapLoading : BaseLoading {
    [SerializeField]
    private NativeTextSprite _description;
    
    private bool _waitForTouch;

    [SerializeField]
    private NativeTextSprite _percent;
    
    [SerializeField]
    private LoadingCircle _loadingCircle;

    [SerializeField]
    private Sprite _background;
    [SerializeField]
    private GameObject _bottomRegionFit;
    [SerializeField]
    private GameObject PrefabFeedbackMenu;
    private FeedbackMenuView _feedbackMenu;
    private bool _clicked = true;

    protected override void OnAwake() {
        _background.touchableObject.SetDownEvent(() => true);
        _background.touchableObject.SetClickEvent(() => {
            Touch();
        });
        isPercentVisible = false;
        _percent.gameObject.SetActive(false);
        // Reading feedbackMenu creates the menu here if needed, so the parent is set to the same
        // region a second time.
        feedbackMenu.transform.parent = _bottomRegionFit.transform;
    }

	public FeedbackMenuView feedbackMenu {
		get {
			if(null == _feedbackMenu) {
                _feedbackMenu = (Instantiate(PrefabFeedbackMenu) as GameObject).GetComponent<FeedbackMenuView>();
				_feedbackMenu.transform.parent = _bottomRegionFit.transform;
                
                // SceneLoadingDialog uses the same x and y but z -2 instead of -1.
                _feedbackMenu.transform.localPosition = new Vector3(-323.5f, 38.6f, -1);
			}
			return _feedbackMenu;
		}
	}

    protected override void OnShow() {
        gameObject.SetActive(true);
        _loadingCircle.Show();
    }

    protected override void OnProcessUpdate(float progress) {
        percent = progress;
    }

    protected override void OnHide() {
        gameObject.SetActive(false);
    }

    protected override void OnDone() {
        Touch();
    }

    public bool isPercentVisible {
        set {
        }
    }

    public float percent {
        set {
            if (null != _percent) {
                // Truncates toward zero: 0.456 shows "45%" and 1 shows "100%".
                _percent.text = (int)(value * 100f) + "%";
            }
        }
    }

    void Touch() {
        _waitForTouch = false;
        _clicked = true;
    }

    public bool isClicked {
        get {
            return _clicked;
        }
    }

    public bool isWaitForTouch {
        get {
            return _waitForTouch;
        }
    }

    public string description {
        set {
            if (null != _description) {
                _description.text = value;
            }
        }
    }
}

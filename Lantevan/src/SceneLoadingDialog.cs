/*
 * Scene-change loading dialog that shows a random tip and a network spinner, pausing EventQueue
 * while visible and resuming it on hide. While it is up, the back key exits the app. The feedback
 * menu is created on first access in OnAwake and shown in Start.
 */
using UnityEngine;
public class SceneLoadingDialog : BaseLoading {
	[SerializeField]
	private NativeTextSprite _tips;
	[SerializeField]
	private GameObject _bottomRegionFit;
    [SerializeField]
    private GameObject PrefabFeedbackMenu;
    private FeedbackMenuView _feedbackMenu;

    public NetworkCircle circle;

    protected override void OnAwake() {
        touchableObject.SetDownEvent(() => true);
        isImplementKeyBack = true;
        SetKeyBack(() => {
            AppController.Exit();
        });
        OnProcessUpdate(0f);
        feedbackMenu.transform.parent = _bottomRegionFit.transform;
    }

    void Start() {
        feedbackMenu.Show();
    }

	public FeedbackMenuView feedbackMenu {
		get {
			if(null == _feedbackMenu) {
				_feedbackMenu = (Instantiate(PrefabFeedbackMenu) as GameObject).GetComponent<FeedbackMenuView>();
				_feedbackMenu.transform.parent = _bottomRegionFit.transform;
                
                _feedbackMenu.transform.localPosition = new Vector3(-323.5f, 38.6f, -2);
			}
			return _feedbackMenu;
		}
	}

    protected override void OnProcessUpdate(float progress) {
    }

    protected override void OnDone() {
    }

    protected override void OnHide() {
        gameObject.SetActive(false);
        EventQueue.isRunning = true;
    }

    protected override void OnShow() {
        gameObject.SetActive(true);
        OnProcessUpdate(0f);
        // Tip keys run from Tips1 to Tips21, since integer Random.Range excludes the upper bound
        // 22. The whole line is fitted into a width of 600.
        _tips.SetTextWithLimitWidth(StringConfig.GetString("LoadingTips") + " " + StringConfig.GetString("Tips" + Random.Range(1, 22)), 600f);
        EventQueue.isRunning = false;
        circle.Show();
    }
}

/*
 * Modal download dialog wrapped around a DownloadBar. Start launches two coroutines that poll the
 * bar's progress every frame and swap localized texts as it passes fixed thresholds: five progress
 * lines, one per fifth, and seven tips, one per seventh. OnShow pops the panel in from zero scale
 * while fading a black mask in; OnHide stops the panel tween and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class DownloadDialog : IDialog
{
    [SerializeField] private DownloadBar _downloadBar;
    [SerializeField] private GameObject _dialog;
    [SerializeField] private RGBARectangle _mask;
    
    [SerializeField] private NativeTextSprite _actionDes;
    [SerializeField] private NativeTextSprite _interestingDes;


	[SerializeField] private GameObject _background;
	[SerializeField] private GameObject PrefabDialogTitle;
	private DialogTitleView _dialogTitle;
	
	/// <summary>
	/// Created on first access and parented under the background at a fixed offset; the first use
	/// in Awake instantiates it.
	/// </summary>
	private DialogTitleView dialogTitle
	{
		get
		{
			if(_dialogTitle == null)
			{
				_dialogTitle = ((GameObject)GameObject.Instantiate(PrefabDialogTitle)).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _background.transform;
				_dialogTitle.transform.localPosition = new Vector3(0, 97, -1);
			}
			
			return _dialogTitle;
		}
	}
	
    void Awake()
    {
    	dialogTitle.SetTitle("DialogTitleDownload", true);
    	dialogTitle.scaleFit.limitWidth = 400;
    	dialogTitle.scaleFit.defaultScale = 1;
    	dialogTitle.scaleFit.Fit();
    	
        _mask.touchableObject.SetDownEvent(() => true);
    }

    void Start()
    {
        StartCoroutine(RoutineActionDesAnimation());
        StartCoroutine(RoutineInfoAnimation());
    }
    


    public DownloadBar loadBar
    {
        get { return _downloadBar; }
    }

    IEnumerator RoutineActionDesAnimation()
    {
        int step = 1;
        while (step <= 5)
        {
            _actionDes.SetTextWithLimitWidth(StringConfig.GetString("DownloadProgress" + step), 500);
            // The text for a step stays until progress reaches step × 0.2; after the fifth step
            // the coroutine ends with the last text still shown.
            while (loadBar.progress < 0.2f * step)
            {
                yield return 0;
            }
            step++;
        }
    }

    IEnumerator RoutineInfoAnimation()
    {
        int step = 1;
        while (step <= 7)
        {
            _interestingDes.SetTextWithLimitWidth(StringConfig.GetString("DownloadTips" + step), 500);
            // Same scheme with seven tips, each held until progress reaches step / 7.
            while (loadBar.progress < step / 7f)
            {
                yield return 0;
            }
            step++;
        }
    }

    protected override void OnShow()
    {
		gameObject.SetActive(true);

        // Stopping first keeps an unfinished scale tween from a previous show from overriding the
        // reset to zero scale.
        iTween.Stop(_dialog.gameObject);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
		_mask.meshWrapper.Color = new Color(0,0,0,0);
		
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash(
			"scale", new Vector3(1,1,1),
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo
		));
		
		// iTween calls OnMaskUpdate by name on this object, with alpha moving from 0 to 0.7 over
		// 0.2 s.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 0.7f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate"
		));
    }
	
	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

    protected override void OnHide()
    {
        iTween.Stop(_dialog.gameObject);
        gameObject.SetActive(false);
    }
    
    public bool isVisible()
    {
    	return gameObject.activeInHierarchy;
    }
}

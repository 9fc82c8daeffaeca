/*
 * Shows an out-of-fuel popup with a paid refill button, an optional watch-video button and a close
 * button, plus the current fuel and a countdown to the next refill. Awake builds the countdown and
 * wires the close button. Setup fills in the title, cost, callbacks and button states. OnShow
 * writes the fuel, animates the panel in and subscribes to fuel changes, and OnHide removes that
 * subscription. Button enablement reads the ad and fuel state only inside Setup, not on show.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class NoEnoughFuelDialog : IDialog {	
    [SerializeField]
    private CommonButton _fillButton;
	[SerializeField]
	private CommonButton _watchButton;
	[SerializeField]
	private RGBARectangle _mask;

    [SerializeField]
    private Sprite _dialog;
	
	[SerializeField]
	private CurrencyIconView _costIcon;

    [SerializeField]
    private NativeTextSprite _cost;

	[SerializeField]
	private GameObject _oilBar;

	[SerializeField]
	private GameObject PrefabTimeCounter;
	TimeCounterView _timeCounter;

	[SerializeField]
	private CommonButton _closeButton;

	System.Action _onVideoEnd;

    [SerializeField]
    private Sprite _watchButtonIcon;

    [SerializeField]
    private Sprite _fillButtonCurrencyIcon;

    [SerializeField]
    private NativeTextSprite _fillButtonCurrencyValue;

    [SerializeField]
    private NativeTextSprite _oilValue;

    [SerializeField]
    private NativeTextSprite _freeOilGetValue;


	[SerializeField]
	private GameObject PrefabDialogTitle;
	DialogTitleView _dialogTitle;

    DialogTitleView dialogTitle
    {
        get
        {
            if (_dialogTitle == null)
            {
				_dialogTitle =(Instantiate(PrefabDialogTitle)  as GameObject).GetComponent<DialogTitleView>();
                _dialogTitle.transform.parent = _dialog.transform;
                _dialogTitle.transform.localPosition = new Vector3(0, 97, -1);
            }
            return _dialogTitle;
        }
    }
	
	private void Awake () {
		_mask.touchableObject.SetDownEvent (() => true);

		// The countdown comes from a prefab and is parented to the oil bar at 70% scale, so it
		// moves with the bar.
		_timeCounter = (Instantiate (PrefabTimeCounter) as GameObject).GetComponent<TimeCounterView>();
		_timeCounter.transform.parent = _oilBar.transform;
		_timeCounter.transform.localPosition = new Vector3 (100, -3, -1);
		_timeCounter.transform.localScale = new Vector3(0.7f,0.7f,1f);

		// Close only hides the dialog; no caller callback runs.
		_closeButton.touchableObject.SetClickEvent (() => Hide ());

	}

	private void OnVideoApproved()
	{
		// Runs the callback that Setup stored through SetVideoEndEvent, if one was given.
		if (_onVideoEnd != null) 
		{
			_onVideoEnd();
		}
	}

	private void SetVideoEndEvent(System.Action onVideoEnd)
	{
		_onVideoEnd = onVideoEnd;
	}

	private void SetFillEvent(System.Action onFill) {
		// Each click runs the callback first and then hides; a null callback only hides.
		_fillButton.touchableObject.SetClickEvent (delegate {
			if(onFill != null) {
				onFill();
			}
			Hide();
		});
	}

	private void SetWatchEvent(System.Action onWatch) {
		_watchButton.touchableObject.SetClickEvent (delegate {
			if(onWatch != null) {
				onWatch();
			}
			Hide();
		});
	}

	/// <summary>
	/// 设置给油按钮是否可用
	/// </summary>
	private bool isFillBtnEnable
	{
		set
		{
			// Disabling makes the button untouchable, greys both sprites with a grey-scale shader
			// and switches the price text to a light-to-dark grey gradient. Enabling restores the
			// normal shader and a coloured gradient.
			if(!value)
			{
                //禁用状态
                _fillButton.touchableObject.isTouchAble = false;
                _fillButton.sprite.ChangeShaderTo("DragRacing/GreyScale");
                _fillButtonCurrencyIcon.sprite.ChangeShaderTo("DragRacing/GreyScale");

                _fillButtonCurrencyValue.textMesh.isColorGradual = true;
                _fillButtonCurrencyValue.textMesh.gradientColorStart = new Color(220 / 255.0f, 220 / 255.0f, 220 / 255.0f);
                _fillButtonCurrencyValue.textMesh.gradientColorEnd = new Color(140 / 255.0f, 140 / 255.0f, 140 / 255.0f);
                _fillButtonCurrencyValue.textMesh.ApplyGradient();
            }
            else
            {
                //恢复原状
                _fillButton.touchableObject.isTouchAble = true;
                _fillButton.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _fillButtonCurrencyIcon.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");

                Color topColor = Color.white, bottomColor = Color.white;
          
                    topColor = GameConstant.GoldColorGraduation[0];
                    bottomColor = GameConstant.GoldColorGraduation[1];

                _fillButtonCurrencyValue.textMesh.isColorGradual = true;
                _fillButtonCurrencyValue.textMesh.gradientColorStart = topColor;
                _fillButtonCurrencyValue.textMesh.gradientColorEnd = bottomColor;
                _fillButtonCurrencyValue.textMesh.ApplyGradient();
            }
        }
    }

    private bool isWatchBtnEnable 
    {
        set
        {
            // This follows the fill button's pattern, but no text gradient changes.
            if(!value)
            {
                _watchButton.touchableObject.isTouchAble = false;
                _watchButton.sprite.ChangeShaderTo("DragRacing/GreyScale");

                _watchButtonIcon.ChangeShaderTo("DragRacing/GreyScale");
            }
            else
            {
                _watchButton.touchableObject.isTouchAble = true;
                _watchButton.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");

                _watchButtonIcon.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            }
        }
    }

    private bool isWatchBtnVisible
    {
        set
        {
            _watchButton.gameObject.SetActive(value);
            // With the watch button shown, the fill button sits at x 130 beside it; with it
            // hidden, the fill button moves to the centre at x 0.
            if (value)
            {
                _fillButton.transform.localPosition = new Vector3(130, -92, -1);
            }
            else
            {
                _fillButton.transform.localPosition = new Vector3(0, -92, -1);
            }
        }
    }

    public void Setup (NoEnoughFuelDialogSetting setting)
    {
        // The title key comes from the setting and is fitted to a width limit of 400 at scale 1.
        dialogTitle.SetTitle(setting.title, true);
        dialogTitle.scaleFit.limitWidth = 400.0f;
        dialogTitle.scaleFit.defaultScale = 1f;
        dialogTitle.scaleFit.Fit();

        isWatchBtnVisible = setting.isWatchVisible;
        SetFillEvent(setting.onOK);
        SetWatchEvent(setting.onWatch);
		SetVideoEndEvent (setting.onVideoEnd);
		_costIcon.purchaseType = setting.purchaseType;
        _cost.text = setting.cost.ToString();
        _cost.GetComponent<TextScaleFit>().Fit();

        Color topColor = Color.white, bottomColor = Color.white;
        // Dollar and Gold get their own gradient pairs; any other type leaves the cost text white
        // to white.
        switch (setting.purchaseType)
        {
            case PurchaseType.Dollar:
                topColor = GameConstant.DollorColorGraduation[0];
                bottomColor = GameConstant.DollorColorGraduation[1];
                break;
            case PurchaseType.Gold:
                topColor = GameConstant.GoldColorGraduation[0];
                bottomColor = GameConstant.GoldColorGraduation[1];
                break;
        }

        _cost.textMesh.isColorGradual = true;
        _cost.textMesh.gradientColorStart = topColor;
        _cost.textMesh.gradientColorEnd = bottomColor;
        _cost.textMesh.ApplyGradient();


		
		// Watch is enabled only when a video ad is available, and fill only when fuel is below
		// capacity, so 5 fuel of a capacity of 5 greys out the fill button.
		isWatchBtnEnable  = ADController.isVideoAdAvaliable;
		isFillBtnEnable  = UserProfile.fuel < UserProfile.fuelCapacity;


        // The value is shown with a leading plus; for example, 10 becomes "+10".
        _freeOilGetValue.text = "+" + setting.freeOilGetValue.ToString();
        _freeOilGetValue.GetComponent<TextScaleFit>().Fit();
	}

	private TimeCounterView timeCounter
	{
		get
		{
			return _timeCounter;
		}
	}

    void SetOilValue(int value, int capacity)
    {
        // Writes, for example, "3/5" for 3 fuel of a capacity of 5, then refits the text.
        _oilValue.text = value + "/" + capacity;
        _oilValue.GetComponent<TextScaleFit>().Fit();
    }

    protected override void OnShow ()
    {
        SetOilValue(UserProfile.fuel,UserProfile.fuelCapacity);
        gameObject.SetActive (true);

        iTween.Stop (_dialog.gameObject);
        _dialog.transform.localScale = new Vector3 (0, 0, 1);
        _mask.meshWrapper.Color = new Color (0, 0, 0, 0);

        iTween.ScaleTo (_dialog.gameObject, iTween.Hash (
            "scale", new Vector3 (1, 1, 1),
            "time", 0.2f,
            "easetype", iTween.EaseType.easeOutExpo
            ));

        iTween.ValueTo (gameObject, iTween.Hash (
            "from", 0,
            "to", 0.7f,
            "time", 0.2f,
            "onupdate", "OnMaskUpdate"
            ));

		// The countdown starts from the profile's remaining seconds, with no finish callback.
		timeCounter.StartTimeCount (System.TimeSpan.FromSeconds(UserProfile.restTimeForNextGas), null);
		// The handler is added on each show and removed in OnHide, so each show must be paired
		// with a hide to keep a single subscription.
		UserProfile.delegateOnPhysicalStrengthChanged += OnGasUpdate;
    }
	
	private void OnGasUpdate(int gas)
	{
		// The gas argument is ignored; fuel and the countdown are read again from the profile, so
		// the display follows refills while the dialog is open.
		SetOilValue(UserProfile.fuel,UserProfile.fuelCapacity);
		timeCounter.StartTimeCount (System.TimeSpan.FromSeconds(UserProfile.restTimeForNextGas), null);
	}

	private void OnMaskUpdate(float alpha) {
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

    protected override void OnHide ()
    {
		UserProfile.delegateOnPhysicalStrengthChanged -= OnGasUpdate;
        iTween.Stop (_dialog.gameObject);
        gameObject.SetActive (false);
    }

	public bool isVisible() {
		return gameObject.activeInHierarchy;
	}
}

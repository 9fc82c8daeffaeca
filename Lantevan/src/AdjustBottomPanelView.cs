/*
 * Drives the bottom panel of the tune-up screen: the part's icon, name and description, the best
 * and current values with a fill bar, the confirm price and the confirm button. It listens to
 * static AdjustController events from Awake until OnDestroy. A slot start locks the confirm
 * button. A slot end unlocks it and shows the rolled change value. Init and confirm completion
 * rebuild the panel through Setup. Show and Hide slide the panel with iTween between two positions
 * derived from the Camera2D-fitted point (0, -240). Hide deactivates the object once the tween
 * completes.
 */
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using UnityEngine;

public class AdjustBottomPanelView : MonoBehaviour
{
    [SerializeField]
    private CommonButton _confrimBtn;
    [SerializeField]
    private CurrencyIconView _priceIcon;
    [SerializeField]
    private TextSprite _price;
    [SerializeField]
    private TextureRegion[] TextureCarAssemblyIcon;
    [SerializeField]
    private Sprite _carAssemblyIcon;
    [SerializeField]
    private NativeTextSprite _carAssemblyName;
    [SerializeField]
    private NativeTextSprite _carAssemblyDes;
    /// <summary>
    /// Looked up by the integer value of a CarAssembly, so the order must follow that enum; a value
    /// above 6 would index past the end.
    /// </summary>
    private string[] _carAssemblyNameLabel = {
        "LabelEngine",
        "LabelTurbo",
        "LabelExhaust",
        "LabelNitrous",
        "LabelTires",
        "LabelBody",
        "LabelGearbox"
    };
    private string[] _carAssemblyDesLabel = {
        "TuneUpDescribe",
        "TuneUpDescribe",
        "TuneUpDescribe",
        "TuneUpDescribe",
        "TuneUpDescribe",
        "TuneUpDescribe",
        "TuneUpDescribe"
    };
    [SerializeField]
    private NativeTextSprite _bestValue;
    [SerializeField]
    private NativeTextSprite _currentValue;
	
	// scroll bar
    [SerializeField]
    private Sprite _scroll;
	[SerializeField]
	private GameObject	_arrowBar;
    [SerializeField]
    private Sprite _arrow;
    [SerializeField]
    private NativeTextSprite _changeValue;
    private float _aniTimeMove = 0.5f;
    
    private TutorialAdjustConfirmBinding _tutorial;

    /// <summary>
    /// Subscribing in Awake rather than OnEnable keeps the handlers attached while the panel is
    /// inactive between Hide and Show.
    /// </summary>
    private void Awake()
    {
        AdjustController.onSlotStart += OnSlotStart;
        AdjustController.onSlotEnd += OnSlotEnd;
        // Confirm end and init complete both route to Setup, which refreshes the values and leaves
        // the confirm button locked until the next slot ends.
        AdjustController.onConfirmEnd += Setup;
        AdjustController.onInitComplete += Setup;
        _tutorial = GetComponent<TutorialAdjustConfirmBinding>();
    }

    private void OnDestroy()
    {
        AdjustController.onSlotStart -= OnSlotStart;
        AdjustController.onSlotEnd -= OnSlotEnd;
        AdjustController.onConfirmEnd -= Setup;
        AdjustController.onInitComplete -= Setup;
    }
    private void OnSlotStart()
    {
        isConfirmBtnTouchAble = false;
    }
    private void OnSlotEnd()
    {
        isConfirmBtnTouchAble = true;
        SetChangeValue(AdjustController.currentItemValue);
    }

    private void Start()
    {
        // Parks the panel 108 units below the fitted point, the same spot Hide returns to, and
        // starts it inactive so that Show is what reveals it.
        Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, -240, 0));
        pos = new Vector3(0, pos.y - 108, -10);
        transform.localPosition = pos;
        gameObject.SetActive(false);
    }

    public CarAssembly carAssembly
    {
        set
        {
            // The enum value indexes the icon regions and both label arrays in parallel.
            int index = (int)value;
            _carAssemblyIcon.SetImageRegion(TextureCarAssemblyIcon[index]);
            _carAssemblyName.text = StringConfig.GetString(_carAssemblyNameLabel[index]);
            _carAssemblyDes.SetTextWithLimitWidth(StringConfig.GetString(_carAssemblyDesLabel[index]), 500);
            //change arrow direction
            if(index == 5 || index == 6)
            {
                _arrow.transform.localScale = new Vector3(1, -1, 1);
                _arrow.transform.localPosition = new Vector3(0, -2, -1);
            }
            else    
            {
                _arrow.transform.localScale = new Vector3(1, 1, 1);
                _arrow.transform.localPosition = new Vector3(0, 0, -1);
            }
        }
    }
	
	public void SetCarAssemblyValue(int bestValue, int currentValue, float percentage, int changeValue = 0)
	{
		_bestValue.text = StringConfig.GetString("TuneUpMAX") + " " + bestValue;
		_currentValue.text = StringConfig.GetString("TuneUpCurrent") + " " + currentValue;
		// The drawn region of the bar is the given fraction of its width at full height, so 0.6
		// shows 60 percent; values outside 0 to 1 are passed through unchecked.
		_scroll.meshWrapper.Part = new Rect(0, 0, percentage, 1);
        SetChangeValue(changeValue);
	}
    public void SetChangeValue(int changeValue)
    {
        // The arrow bar appears only for a positive change; zero or a negative value hides it, but
        // the number is still written to the label.
        _arrowBar.SetActive(changeValue > 0);
        _changeValue.text = changeValue.ToString();
    }

    public void SetConfirmEvent(Action onConfirm)
    {
        // The handler acts only when onConfirm is non-null, and it marks the tutorial done before
        // running the callback.
        _confrimBtn.touchableObject.SetClickEvent(()=>{
            if(onConfirm != null)
            {
                DoneTutorial();
                onConfirm();
            }

        });
    }

    public void SetPrice(PurchaseType type, int value)
    {
        _priceIcon.purchaseType = type;
        _price.text = value.ToString();
    }

    public bool isConfirmBtnTouchAble
    {
        set
        {
            // Besides toggling input, the button's children are told to switch shader, grey when
            // locked and normal when unlocked. DontRequireReceiver keeps the broadcast quiet when
            // no child handles ChangeShaderTo. The tutorial hint follows the same state.
            _confrimBtn.touchableObject.isTouchAble = value;
            if (value)
            {
                _confrimBtn.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                ShowTutorial();
            }
            else
            {
                _confrimBtn.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                HideTutorial();
            }
        }
    }
    
    public void Show()
    {
        gameObject.SetActive(true);
        Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, -240, 0));;
        // Slides up to 50 units above the fitted point over _aniTimeMove seconds, then refreshes
        // the values straight away, while the tween runs.
        pos = new Vector3(0, pos.y + 50, -10);
        iTween.MoveTo(gameObject, iTween.Hash(new object[] { "islocal", true, "position", pos, "time", _aniTimeMove}));
        UpdateUI();
    }

    private void ShowTutorial()
    {
        if (_tutorial != null)
        {
            _tutorial.Show();
        }
    }
    private void HideTutorial()
    {
        if (_tutorial != null)
        {
            _tutorial.Hide();
        }
    }

    private void DoneTutorial()
    {
        if (_tutorial != null)
        {
            _tutorial.Done();
        }
    }

    public void Hide()
    {
        Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, -240, 0));
        pos = new Vector3(0, pos.y - 108, -10);
        // iTween calls OnHideComplete by name on this object when the tween ends, so renaming that
        // method would leave the panel active.
        iTween.MoveTo(gameObject, iTween.Hash(new object[] { "islocal", true, "position", pos, "time", _aniTimeMove, "oncomplete", "OnHideComplete" }));
        HideTutorial();
    }
    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }
    private void UpdateUI()
    {
        float bestAssemblyValue;
        float currentAssemblyValue;
        AdjustController.CalculateAttributeInfo(out bestAssemblyValue, out currentAssemblyValue);
        // Nitro and GearBox values are multiplied by 1000 before the cast to int, so 0.3456 is
        // shown as 345 instead of 0. The scaling doesn't change the fill fraction.
        if(GarageController.currentAssembly == CarAssembly.Nitro || GarageController.currentAssembly == CarAssembly.GearBox)
        {
            bestAssemblyValue = bestAssemblyValue * 1000;
            currentAssemblyValue = currentAssemblyValue * 1000;
        }
        SetCarAssemblyValue((int)bestAssemblyValue, (int)currentAssemblyValue, currentAssemblyValue / bestAssemblyValue, 0);
        SetPrice(PurchaseType.Gold, AdjustController.confirmCost);
        // Confirmation does nothing unless CheckHasEnoughGold returns true.
        SetConfirmEvent(()=>{
            if (!AdjustController.CheckHasEnoughGold())
            {
                return;
            }
            AdjustController.ConfirmAdjust();
        });

        // The button unlocks only when the controller is in the Selected state.
        isConfirmBtnTouchAble = AdjustController.status == AdjustStatus.Selected;
    }

    private void Setup()
    {
        UpdateUI();
        // This runs after UpdateUI, so false wins over whatever state UpdateUI derived.
        isConfirmBtnTouchAble = false;
    }
}

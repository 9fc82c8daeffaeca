/*
 * Tells the player they lack a currency and offers a purchase pack. The purchaseType setter picks
 * the description, title, background tint and bonus colour for Gold, Dollar, IllegalCoin or any
 * other value. The other setters fill in the pack's image, amount, price, discount bar and bonus.
 * OK runs onBuy and then hides, while No only runs its callback. Showing pops the panel in from
 * zero scale and fades the backdrop to 0.86 alpha in 0.2 seconds.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class NoEnoughDialog : IDialog {
	/// <summary>
	/// onBuy is read when OK is clicked, not when Awake wires the button, so it can be assigned any
	/// time before the click.
	/// </summary>
	public System.Action onBuy;
    [SerializeField]
    private CommonButtonWithMask _okButton;
	[SerializeField]
	private CommonButtonWithMask _noButton;
	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private GameObject _dialog;

	[SerializeField]
	private NativeTextSprite _description;

	[SerializeField]
	private Sprite _icon;

	[SerializeField]
	private RGBARectangle _bgColor;

	[SerializeField]
	private PurchaseView _purchaseView;


    [SerializeField]
    private NativeTextSprite _purchasePrice;

	[SerializeField]
	private GameObject _discountBar;



	[SerializeField]
	private NativeTextSprite _extraPurchaseValue;

	private DialogTitleView _dialogTitle;
	/// <summary>
	/// Nothing else touches the title, so it is built the first time purchaseType is set. Parenting
	/// it under the panel makes it scale with the pop-in.
	/// </summary>
	private DialogTitleView dialogTitle {
		get{
			if (_dialogTitle == null) {
				_dialogTitle = DialogTitleView.Load ();
				_dialogTitle.transform.parent = _dialog.transform;				
				_dialogTitle.transform.localPosition = new Vector3(0, 107.2f, -1);

			}
			return _dialogTitle;
		}
	}
	
	private void Awake() {
		_mask.touchableObject.SetDownEvent (() => true);
		_okButton.touchableObject.SetClickEvent (delegate {
			if(onBuy != null) {
				onBuy();
			}
			Hide();
		});
	}

	private PurchaseType _purchaseType;
	public PurchaseType purchaseType {
		get {
			return _purchaseType;
		}
		set {
			_purchaseType = value;
			// Every branch sets the same things: the description wrapped to 325, the title with
			// its scale fit, the background tint, the purchase view's type and the bonus text
			// colour. Unmatched values fall to the last branch, which shows a placeholder text
			// under the info title.
			if (value == PurchaseType.Gold) 
			{
				_description.SetTextWithLimitWidth (StringConfig.GetString ("textGold"), 325);
				dialogTitle.SetTitle ("DialogTitleNoEnoughGold", true);
				dialogTitle.scaleFit.limitWidth = 400.0f;
				dialogTitle.scaleFit.defaultScale = 0.8f;
				dialogTitle.scaleFit.Fit ();
				_bgColor.meshWrapper.Color = new Color (0.4627451f, 0.3215686f, 0.4941176f);
				_purchaseView.purchaseType = value;
				_extraPurchaseValue.textMesh.Color = new Color (1, 253/255.0f, 81/255.0f);
			} 
			else if (value == PurchaseType.Dollar) 
			{
				_description.SetTextWithLimitWidth (StringConfig.GetString ("textCash"), 325);
				dialogTitle.SetTitle ("DialogTitleNoEnoughCash", true);
				dialogTitle.scaleFit.limitWidth = 400.0f;
				dialogTitle.scaleFit.defaultScale = 0.8f;
				dialogTitle.scaleFit.Fit ();
				_bgColor.meshWrapper.Color = new Color (0.2392157f, 0.4509804f, 0.2980392f);
				_purchaseView.purchaseType = value;			
				_extraPurchaseValue.textMesh.Color = new Color (94 / 255.0f, 1, 123 / 255.0f);
			} 
			else if (value == PurchaseType.IllegalCoin) 
			{
				_description.SetTextWithLimitWidth (StringConfig.GetString ("DialogTextShadowCoin"), 325);				
				dialogTitle.SetTitle ("DialogTitleShadowCoin", true);
				dialogTitle.scaleFit.limitWidth = 400.0f;
				dialogTitle.scaleFit.defaultScale = 0.8f;
				dialogTitle.scaleFit.Fit ();
				_bgColor.meshWrapper.Color = new Color (0.2470588f, 0.3254902f, 0.4470588f);
				_purchaseView.purchaseType = value;				
				_extraPurchaseValue.textMesh.Color = new Color (1f, 1f, 1f);
			} 
			else 
			{
				_description.SetTextWithLimitWidth ("PurchaseType is new!",325);				
				dialogTitle.SetTitle ("DialogTitleInfo", true);
				dialogTitle.scaleFit.limitWidth = 400.0f;
				dialogTitle.scaleFit.defaultScale = 0.8f;
				dialogTitle.scaleFit.Fit ();
				_bgColor.meshWrapper.Color = new Color (0.2470588f, 0.3254902f, 0.4470588f);		
				_purchaseView.purchaseType = value;				
				_extraPurchaseValue.textMesh.Color = new Color (1f, 1f, 1f);
			}
		}
	}

	public TextureRegion purchaseImage {
		set{
			_icon.SetImageRegion(value);
		}
	}

	public int purchaseValue {
		set{
			_purchaseView.purchaseValue = value;
            // The currency icon shifts left by half of the scaled amount width plus 40: a width of
            // 60 at scale 1 gives dx = -50.
            float dx = (_purchaseView.textValueTextSprite.textMesh.LocalSize.x * _purchaseView.textValueTextSprite.transform.localScale.x + 40) / -2.0f;
            _purchaseView.icon.transform.localPosition = new Vector3(dx, 1f, -1);

			// The view's own position is reset to a fixed point on every set.
			_purchaseView.transform.localPosition = new Vector3(16.5f, -58.5f, -2f);
		}
	}

	public float purchasePrice {
		set {
            // The price is prefixed with the shop's currency unit and a space and formatted to two
            // decimals, so 4.99 shows as "4.99" and 5 as "5.00".
            _purchasePrice.text = ShopController.GetCurrencyUnit() + " " + value.ToString("F2");
            _purchasePrice.GetComponent<TextScaleFit>().Fit();
		}
	}

	public bool isDiscount {
		set {
			_discountBar.SetActive(value);
		}
	}

    public int extraPurchaseValue
    {
        set {
            // The text is the localized bonus label, a space, then the number; for example, value
            // 20 ends in " 20".
            _extraPurchaseValue.text = StringConfig.GetString("ShopExtraBonus") + " " + value;
            _extraPurchaseValue.GetComponent<TextScaleFit>().Fit();
		}
	}

	public void SetNoEvent(System.Action action) {
        // Unlike OK, this handler does not hide the dialog; a null action makes the button do
        // nothing.
        _noButton.touchableObject.SetClickEvent (delegate {
			if(action != null) {
				action();
			}});
	}

    protected override void OnShow ()
    {
        gameObject.SetActive (true);

        iTween.Stop (_dialog);
        _dialog.transform.localScale = new Vector3 (0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);

        iTween.ScaleTo (_dialog, iTween.Hash (
            "scale",new Vector3(1, 1, 1),
            "time", 0.2f,
            "easetype", iTween.EaseType.easeOutExpo
        ));

        // iTween calls OnMaskUpdate by name with each alpha, so the method name must match this
        // string.
        iTween.ValueTo (gameObject, iTween.Hash (
            "from", 0,
            "to", 0.86f,
            "time", 0.2f,
            "onupdate", "OnMaskUpdate"
        ));
    }
	
	private void OnMaskUpdate(float alpha) {
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

    protected override void OnHide ()
    {
        iTween.Stop (_dialog);
        gameObject.SetActive (false);
    }

	public bool isVisible() {
		return gameObject.activeInHierarchy;
	}
}

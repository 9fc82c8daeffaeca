/*
 * Renders one page of a car promotion inside a UI container, at a fixed 854 by 480 size. Awake
 * builds the sale label and countdown under the _assembly object and wires the close button to
 * unload PushDialog. It also tracks whether the shop or close button is held, so NotifyTouchUp can
 * pass a release on to them. Setting status picks the title and text for a new car or a discount,
 * and the discount setter shows or hides the sale badge and timer. LoadImage fetches the car
 * picture behind a loading spinner.
 */
using System;
using UnityEngine;

public class PushCarItemView : UIContainerItem
{
	[SerializeField]
	GameObject _assembly;
	[SerializeField]
	GameObject PrefabDialogTitle;
	DialogTitleView _dialogTitle;
	[SerializeField]
	GameObject PrefabSaleLabel;
	SaleLabelView _saleLabel;
	[SerializeField]
	GameObject PrefabSaleTimeCount;
	SaleTimeCountView _saleTimeCount;
	public enum Status
	{
		New,
		Discount,
	}
	Status _status;
	[SerializeField]
	CommonButtonWithMask _shopBtn;
	/// <summary>
	/// True between a press and a release on the shop or close button; NotifyTouchUp forwards
	/// releases only while it is set.
	/// </summary>
	bool _isDown;
	[SerializeField]
	NativeTextSprite _discount;
	[SerializeField]
	BrandLogoView _carLogo;
	[SerializeField]
	NativeTextSprite _carType;
	[SerializeField]
	Sprite _carImage;
	TextureDownloader _texDownloader;
	[SerializeField]
	CommonButton _closeBtn;
	[SerializeField]
	LoadingCircle _loadingCircle;

	DialogTitleView dialogTitle
	{
		get
		{
			if (_dialogTitle == null)
			{
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _assembly.transform;
				_dialogTitle.transform.localPosition = new Vector3(0f, 149.9f, 0f);
				_dialogTitle.isClip = true;
			}
			return _dialogTitle;
		}
	}

	void Awake()
	{
		_saleLabel = (Instantiate(PrefabSaleLabel) as GameObject).GetComponent<SaleLabelView>();
		_saleLabel.transform.parent = _assembly.transform;
		_saleLabel.transform.localScale = new Vector3(1.4f, 1.4f, 1f);
		_saleLabel.transform.localPosition = new Vector3(-300f, 145f, -1f);
		_saleLabel.isSaleTextActive = false;

		_saleTimeCount = (Instantiate(PrefabSaleTimeCount) as GameObject).GetComponent<SaleTimeCountView>();
		_saleTimeCount.transform.parent = _assembly.transform;
		_saleTimeCount.transform.localPosition = new Vector3(114f, -40f, 0f);
		_saleTimeCount.isClip = true;

		_shopBtn.touchableObject.SetDownEvent(() =>
		{
			_isDown = true;
		});
		_shopBtn.touchableObject.SetUpEvent(() =>
		                                    {
			                                _isDown = false;
		                                    }
		);

		_texDownloader = gameObject.AddComponent<TextureDownloader>();

		_closeBtn.touchableObject.SetClickEvent(()=>{
			DialogManager.UnloadDialog<PushDialog>();
		});

		_closeBtn.delegateOnDown += () => {_isDown = true;};
		_closeBtn.delegateOnUp += () => {_isDown = false;};

		_carImage.transform.localPosition = new Vector3(-112.5f, -22.5f, 0f);
	}

	void Start()
	{
		// Switches child renderers to the same shader LoadImage uses for the downloaded picture;
		// children without a receiver are allowed.
		BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
	}

	public void LoadImage(string url)
	{
		Shader[] shaders = new Shader[]{Shader.Find("Lantevan2D/TransColorZGreater")};

		_loadingCircle.Show();
		// The spinner stays up until the download callback builds a TextureRegion from the texture
		// and assigns it to the car sprite.
		_texDownloader.StartDownLoadFromCacheOrServer(url, (tex)=>
		                                                        {
			TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
			region.Init(tex, shaders);
			_carImage.SetImageRegion(region);
			_loadingCircle.Hide();
		});
	}

	public void NotifyTouchUp(TouchWrapper w)
	{
		// The release goes to both buttons, whichever one was pressed.
		if (_isDown)
		{
			_shopBtn.touchableObject.NotifyUp(w);
			_closeBtn.touchableObject.NotifyUp(w);
		}
	}
	
	public void SetShopEvent(Action action)
	{
		_shopBtn.touchableObject.SetClickEvent(() =>
		                                       {
			                                   if (action != null)
				                                   action();
		                                   }
		);
	}

	public override Vector2 size
	{
		get
		{
			return new Vector2(854f, 480f);
		}
	}

	public double discount
	{
		set
		{
			// The value is the price factor. For example, 0.75 gives 0.25 and shows the badge and
			// timer, while 1 or more gives 0 or less and hides both.
			double d = 1-value;
			_saleLabel.percent = d;
			_saleLabel.gameObject.SetActive(d > 0);
			_saleTimeCount.gameObject.SetActive(d > 0);
		}
	}
	
	public string carLogoName
	{
		set
		{
			_carLogo.logoName = value;
		}
	}
	
	public string carType
	{
		set
		{
			_carType.text = value;
		}
	}

	public void StartTimeCount(TimeSpan time, Action onDone)
	{
		_saleTimeCount.StartTimeCount(time, onDone);
	}

	public Status status
	{
		get
		{
			return _status;
		}
		set
		{
			_status = value;
			// Each case resets the title, description and label mode. New marks the sale label as
			// new and clipped, and Discount clears the new mark. Other values only store the
			// status.
			switch(value)
			{
			case Status.New:
			{
				dialogTitle.SetTitle("DialogTitleNewCar", true);
				dialogTitle.scaleFit.limitWidth = 350f;
				dialogTitle.scaleFit.defaultScale = 1f;
				dialogTitle.scaleFit.Fit();
				_discount.SetTextWithLimitWidth(StringConfig.GetString("DialogPushCarNew"), 275);
				_saleLabel.isNew = true;
				_saleLabel.isNewLabelClip = true;
				_saleLabel.isSaleTextActive = false;
				break;
			}
			case Status.Discount:
			{
				dialogTitle.SetTitle("DialogTitleVeiclePromotions", true);
				dialogTitle.scaleFit.limitWidth = 350f;
				dialogTitle.scaleFit.defaultScale = 1f;
				dialogTitle.scaleFit.Fit();
				_discount.SetTextWithLimitWidth(StringConfig.GetString("DialogPushCarDiscount"), 275);
				_saleLabel.isNew = false;
				_saleLabel.isSaleTextActive = false;
				break;
			}
			default:
				break;
			}


		}
	}
}

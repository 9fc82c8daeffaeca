/*
 * A modal dialog that presents one car package: title, brand logo, car type, downloaded car image,
 * award, customisation badge and sale countdown. Awake creates the downloader and the countdown.
 * Setup then copies a PushGiftDialogSetting into the views and wires the close and shop buttons,
 * which run their callbacks and then Hide. OnShow scales the dialog in and fades the mask, and
 * OnHide stops the tween and deactivates the object.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class PushGiftDialog : IDialog
{
	[SerializeField]
	private Sprite			_dialog;
	[SerializeField]
	private RGBARectangle	_mask;
	[SerializeField]
	private CommonButton	_closeBtn;
	[SerializeField]
	private CommonButton	_shopBtn;
	
	[SerializeField]
	private BrandLogoView	_carLogo;
	[SerializeField]
	private NativeTextSprite		_carType;
	[SerializeField]
	private Sprite			_carImage;
	[SerializeField]
	private AwardView		_award;
	
	[SerializeField]
	private GameObject		_customizeStatusBar;
	[SerializeField]
	private Sprite			_customizeStatus;
	[SerializeField] private TextureRegion 	TextureDecalFree;
	[SerializeField] private TextureRegion 	TexturePaintFree;
	[SerializeField] private TextureRegion 	TextureDecalPaintFree;
	
	[SerializeField]
	private NativeTextSprite		_message;
	
	private TextureDownloader _texDownloader;
	
	[SerializeField] GameObject	PrefabSaleTimeCount;
	private SaleTimeCountView _saleTimeCount;
	
	[SerializeField] GameObject PrefabDialogTitle;
	DialogTitleView	_dialogTitle;
	/// <summary>
	/// Instantiated from PrefabDialogTitle on first access and placed under the dialog at (0, 97,
	/// -1); later reads reuse it.
	/// </summary>
	DialogTitleView dialogTitle
	{
		get
		{
			if(_dialogTitle == null)
			{
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3(0, 97f, -1f);
			}
			return _dialogTitle;
		}
	}
	
	private void Awake()
	{
		_mask.touchableObject.SetDownEvent(()=>{
			return true;
		});
		
		// LoadImage and StartTimeCount use objects created here, so Awake must run before they are
		// called.
		_texDownloader = gameObject.AddComponent<TextureDownloader>();
		
		_message.SetTextWithLimitWidth(StringConfig.GetString("DialogPushGiftDes"), 375f);
		
		_saleTimeCount = (Instantiate(PrefabSaleTimeCount) as GameObject).GetComponent<SaleTimeCountView>();
		_saleTimeCount.transform.parent = _dialog.transform;
		_saleTimeCount.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		_saleTimeCount.transform.localPosition = new Vector3(100f, -45f, -3f);
		_saleTimeCount.isClip = false;
	}
	
	public void Setup(PushGiftDialogSetting setting)
	{
		// Caps the title width at 400 with default scale 1 and fits it at once.
		dialogTitle.SetTitle(setting.title, true);
		dialogTitle.scaleFit.limitWidth = 400f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();
		
		SetCloseEvent(setting.onClose);
		SetShopEvent(setting.onShop);
		carLogoName = setting.carLogoName;
		carType = setting.carType;
		
		// A null URL keeps the current image. Otherwise the image changes when the downloader's
		// callback delivers a texture.
		LoadImage(setting.imageURL);
		
		SetAward(setting.awardType, setting.award);
		
		customizeStatus = setting.customizeStatus;
	}
	
	void SetCloseEvent(Action action)
	{
		// The callback, if not null, runs before Hide.
		_closeBtn.touchableObject.SetClickEvent(()=>{
			if(action != null)
				action();
			Hide();
		});
	}
	
	void SetShopEvent(Action action)
	{
		_shopBtn.touchableObject.SetClickEvent(()=>{
			if(action != null)
				action();
			Hide();
		});
	}
	
	string carLogoName
	{
		set
		{
			_carLogo.logoName = value;
		}
	}
	
	string carType
	{
		set
		{
			_carType.SetTextWithLimitWidth(value, 200);
		}
	}
	
	void LoadImage(string url)
	{
		if(url == null)
			return;
		Shader[] shaders = new Shader[1];
		shaders[0] = Shader.Find("Lantevan2D/UnlitTransparentVertexColor");
		_texDownloader.StartDownLoadFromCacheOrServer(url,
			(Texture2D tex)=>{
			// Each delivered texture gets a new TextureRegion using the single shader looked up
			// above.
			TextureRegion t = ScriptableObject.CreateInstance<TextureRegion>();
				t.Init(tex, shaders);
			_carImage.SetImageRegion(t);
		});
	}
	
	void SetAward(AwardType awardType, int awardValue)
	{
		_award.awardType = awardType;
		_award.awardValue = awardValue;
		
		// The award is hidden when its value is 0 or less.
		_award.gameObject.SetActive(awardValue > 0);
	}
	
	public ShopPackageItemView.CustomizeStatus customizeStatus
	{
		set
		{
			// The bar is hidden only for Null. Each of the other three listed values sets its
			// badge texture, and any other value shows the bar with the previous badge.
			_customizeStatusBar.SetActive(!(value == ShopPackageItemView.CustomizeStatus.Null));
			
			switch(value)
			{
			case ShopPackageItemView.CustomizeStatus.Null:
				break;
			case ShopPackageItemView.CustomizeStatus.DecalFree:
				_customizeStatus.SetImageRegion(TextureDecalFree);
				break;
			case ShopPackageItemView.CustomizeStatus.PaintFree:
				_customizeStatus.SetImageRegion(TexturePaintFree);
				break;
			case ShopPackageItemView.CustomizeStatus.DecalPaintFree:
				_customizeStatus.SetImageRegion(TextureDecalPaintFree);
				break;
			}
		}
	}
	
	public void StartTimeCount(TimeSpan time, Action onDone)
	{
		_saleTimeCount.StartTimeCount(time, onDone);
	}
	
	/// <summary>
	/// Same show animation as PushDialog, except the mask stops at alpha 0.7 and no completion
	/// callback is set.
	/// </summary>
	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog.gameObject);
		
		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo
			));
		
		iTween.ValueTo(gameObject, iTween.Hash (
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
	
	/// <summary>
	/// No hide callback is raised here.
	/// </summary>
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

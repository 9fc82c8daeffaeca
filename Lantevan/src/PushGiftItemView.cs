/*
 * One page of PushDialog that shows a car value pack: title, logo, car type with a message built
 * around it, downloaded image, award, customisation badge and sale countdown. Awake creates the
 * title and countdown under _assembly and wires the shop and close buttons, and the owner then
 * fills the view through the public setters. Presses on either button set _isDown, so
 * NotifyTouchUp, broadcast by PushDialog when its list moves, can pass on the release. Close
 * unloads PushDialog instead of removing just this page.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class PushGiftItemView : UIContainerItem
{
	[SerializeField]
	private GameObject _assembly;
	
	[SerializeField] GameObject	PrefabSaleTimeCount;
	private SaleTimeCountView _saleTimeCount;
	
	[SerializeField] private Sprite _shopBtn;
	
	[SerializeField] private TextureRegion TextureShopBtn;
	[SerializeField] private TextureRegion TextureShopBtnPress;
	private bool _isDown;
	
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
	[SerializeField] private TextureRegion TextureDecalFree;
	[SerializeField] private TextureRegion TexturePaintFree;
	[SerializeField] private TextureRegion TextureDecalPaintFree;
	
	[SerializeField]
	private NativeTextSprite			_message;
	
	private TextureDownloader _texDownloader;
	
	[SerializeField]
	private CommonButton _closeBtn;
	
	[SerializeField] GameObject PrefabDialogTitle;
	DialogTitleView	_dialogTitle;
	/// <summary>
	/// Instantiated under _assembly at (0, 149.9, 0) with clipping on the first time it is read,
	/// which is in Awake.
	/// </summary>
	DialogTitleView dialogTitle
	{
		get
		{
			if(_dialogTitle == null)
			{
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _assembly.transform;
				_dialogTitle.transform.localPosition = new Vector3(0, 149.9f, 0f);
				_dialogTitle.isClip = true;
			}
			return _dialogTitle;
		}
	}
	
	public override Vector2 size 
	{
		get { return new Vector2(854f, 480f);}
	}
	
	private void Awake()
	{
		dialogTitle.SetTitle("DialogTitleValuePacks", true);
		dialogTitle.scaleFit.limitWidth = 350f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();
		
		_saleTimeCount = (Instantiate(PrefabSaleTimeCount) as GameObject).GetComponent<SaleTimeCountView>();
		_saleTimeCount.transform.parent = _assembly.transform;
		_saleTimeCount.transform.localPosition = new Vector3(125f, -40f, 0f);
		_saleTimeCount.isClip = true;
		
		// Press and release swap the shop button's texture, apply the TransColorZGreater shader
		// again after each swap, and set _isDown.
		_shopBtn.touchableObject.SetDownEvent(()=>{
			_shopBtn.SetImageRegion(TextureShopBtnPress);
			_shopBtn.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			_isDown = true;
		});
		_shopBtn.touchableObject.SetUpEvent(()=>{
			_shopBtn.SetImageRegion(TextureShopBtn);
			_shopBtn.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			_isDown = false;
		});
		
		_texDownloader = gameObject.AddComponent<TextureDownloader>();
		
		// Calls DialogManager.UnloadDialog for PushDialog rather than removing only this item.
		_closeBtn.touchableObject.SetClickEvent(()=>{
			DialogManager.UnloadDialog<PushDialog>();
		});
		_closeBtn.delegateOnDown += ()=> {
			_isDown = true;
		};
		_closeBtn.delegateOnUp += ()=> {
			_isDown = false;
		};
	}
	
	/// <summary>
	/// Start runs after Awake, so this broadcast also reaches the title and countdown created
	/// there.
	/// </summary>
	private void Start()
	{
		BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// The downloaded texture gets the same shader that Start broadcasts to the rest of the view.
	/// </summary>
	public void LoadImage(string url)
	{
		Shader[] shaders = new Shader[1];
		shaders[0] = Shader.Find("Lantevan2D/TransColorZGreater");
		_texDownloader.StartDownLoadFromCacheOrServer(url,
			(Texture2D tex)=>{
			TextureRegion t = ScriptableObject.CreateInstance<TextureRegion>();
				t.Init(tex, shaders);
			_carImage.SetImageRegion(t);
		});
	}
	
	/// <summary>
	/// While either button is held, the touch goes to NotifyUp on both buttons.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper w)
	{
		if(_isDown)
		{
			_shopBtn.touchableObject.NotifyUp(w);
			_closeBtn.touchableObject.NotifyUp(w);
		}
	}
	
	public void SetShopEvent(Action action)
	{
		_shopBtn.touchableObject.SetClickEvent(()=>{
			if(action != null)
				action();
		});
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
		// Setting the type also rebuilds the message as two config strings with the type between
		// them, limited to width 350.
		set
		{
			_carType.SetTextWithLimitWidth(value, 200);
			
			_message.SetTextWithLimitWidth(StringConfig.GetString("DialogPushGiftPurchaseDes1")
				+ " " + value + " " + StringConfig.GetString("DialogPushGiftPurchaseDes2"), 350f);
		}
	}
	
	public void SetAward(AwardType awardType, int awardValue)
	{
		_award.awardType = awardType;
		_award.awardValue = awardValue;
		
		// Hidden when the value is 0 or less.
		_award.gameObject.SetActive(awardValue > 0);
	}
	
	public ShopPackageItemView.CustomizeStatus customizeStatus
	{
		set
		{
			// The bar is hidden only for Null, and unlisted values keep the previous badge.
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
	
	/// <summary>
	/// Uses the countdown created in Awake.
	/// </summary>
	public void StartTimeCount (TimeSpan time, Action onDone)
	{
		_saleTimeCount.StartTimeCount (time, onDone);
	}
}

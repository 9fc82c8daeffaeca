/*
 * Renders the garage entry card: car picture, logo, name, tier badge, score, repair icon, tip
 * badge and a press highlight. Callers feed it data through setters such as carID, hasCar and
 * tipStatus. carID clears the picture and then loads a new one through a callback. bgHeight fits
 * the background and highlight to a given height. ShowHighLight pulls the card to a fixed depth
 * for tutorials, and HideHighLight restores the depth it saved.
 */
using UnityEngine;

public class MenuGarageEntryView : MonoBehaviour {

	[SerializeField]
	private	TouchableObject	_touch;

	[SerializeField]
	private	GameObject	_bottomWrapper;

	[SerializeField]
	private	NativeTextSprite	_carName;

	[SerializeField]
	private Sprite		_carImage;

	[SerializeField]
	private	BrandLogoView		_carLogo;

	[SerializeField]
	private	Rect9Mesh	tierBar;

	[SerializeField]
	private NativeTextSprite	_tierText;

	[SerializeField]
	private	NativeTextSprite	_scoreText;

	[SerializeField]
	private Sprite9	_highLight;

	/// <summary>
	/// Created on first use by repairView and parented under the has-car bar.
	/// </summary>
	private CarRepairIconView	_repairView;

	[SerializeField]
	private	GameObject	_hasCarBar;

	[SerializeField]
	private	GameObject	_noCarBar;

	[SerializeField]
	private	Sprite9	_bg;

	//TIP
	[SerializeField]
	private	Sprite	_tip;

	[SerializeField]
	private	TextureRegion[]	TextureTips;

	public enum TipStatus
	{
		IsUpgradeDone	= 0,
		IsNormal		= 1,
		IsRepair		= 2,
	}

	/// <summary>
	/// Depth saved by ShowHighLight and restored by HideHighLight.
	/// </summary>
	float _z;

	private	int	_carID					= -1;

	private	TipStatus	_tipStatus		= TipStatus.IsNormal;

	private	CarRepairIconView repairView
	{
		get
		{
			if(_repairView == null)
			{
				_repairView	= CarRepairIconView.Load();
				_repairView.transform.parent			= _hasCarBar.transform;
				_repairView.transform.localPosition		= new Vector3(75,53,-2);
			}
			return	_repairView;
		}
	}

	void Awake()
	{
		_highLight.gameObject.SetActive(false);
		// Pressing lights the card and releasing clears the light.
		_touch.SetDownEvent(
			()=>
			{
				_highLight.gameObject.SetActive	(true);
				return true;
			});
		_touch.SetUpEvent(
			()=>
			{
				_highLight.gameObject.SetActive	(false);
			});
	}

	public	void	SetClickEvent(System.Action action)
	{
		_touch.SetClickEvent(()=>
		                     {
			if(action != null)
			{
				action();
			}
		                     });
	}

	public	void	SetCarInfo(string carLogoName,string carName)
	{
		_carLogo.logoName						= carLogoName;
		_carName.text							= carName;
		// The name is clipped to 140 units wide after the plain text is set.
		_carName.SetClipTextWithLimitWidth		(carName,140);
	}

	public	void	SetCarTierAndScore(int tier,int score)
	{
		_tierText.text							= "T"+tier;
		_scoreText.text							= score.ToString();
		_scoreText.GetComponent<TextScaleFit>().Fit();
		// tier is 1-based here, so T1 reads ColorsForT[0]; tier must be at least 1.
		tierBar.Color							= GameConstant.ColorsForT[tier-1];
	}

	public	float	performancePercent
	{
		set
		{
			repairView.performancePercent	= value;
		}
	}

	public int	carID
	{
		get
		{
			return	_carID;
		}
		set
		{
			_carID				= value;
			_carImage.SetImageRegionToNull();
			// The picture was cleared just above, so if tex comes back null the image stays empty.
			CarShotManager.LoadShotFaceByCarID(_carID,(TextureRegion tex)=>
			                                   {
				if(tex != null)
				{
					_carImage.transform.localScale	= new Vector3(0.65f,0.65f,1);
					_carImage.transform.localPosition	= new Vector3(0,-10.0f,-1.0f);
					_carImage.SetImageRegion	(tex);
					_carImage.ChangeShaderTo	("Lantevan2D/UnlitTransparentVertexColor");
				}
				else
				{
					_carImage.SetImageRegionToNull();
				}
			});
		}
	}

	public	bool	hasCar
	{
		set
		{
			_hasCarBar.SetActive(value);
			_noCarBar.SetActive(!value);
			// Without a car, the picture is drawn as a black silhouette at 60% alpha.
			if(value)
			{
				_carImage.meshWrapper.Color		= Color.white;
				_carImage.meshWrapper.alpha		= 1.0f;
			}
			else
			{
				_carImage.meshWrapper.Color		= Color.black;
				_carImage.meshWrapper.alpha		= 0.6f;
			}
		}
	}

	public float bgHeight
	{
		set
		{
			// f is the target height over the background's native height. Example: a native height
			// of 300 and a value of 200 give f ≈ 0.667, so the bottom wrapper sits at
			// (1-0.667)/2*300 = 50 and both y scale factors are multiplied by 0.667. Because the
			// current factors are multiplied, each assignment compounds on the last.
			float	f				= value/_bg.rectangle.Size.y;
			Vector2	sf				= _bg.meshWrapper.ScaleFactor;
			Vector2	highLightSF		= _highLight.meshWrapper.ScaleFactor;
			_bottomWrapper.transform.localPosition						= new Vector3(0,(1-f)/2f*_bg.rectangle.Size.y,0);
			_bg.meshWrapper.ScaleFactor			= new Vector2(sf.x,sf.y*f);
			_highLight.meshWrapper.ScaleFactor	= new Vector2(highLightSF.x,highLightSF.y*f);
		}
	}

	public	TipStatus	tipStatus
	{
		get
		{
			return	_tipStatus;
		}
		set
		{
			_tipStatus		= value;
			// The enum value doubles as the index into TextureTips, so the array needs an entry
			// for every status assigned (0 to 2). Only IsUpgradeDone shows the tip badge and only
			// IsRepair shows the repair icon. Reading repairView here creates that icon even when
			// it stays hidden.
			int	index		= (int)value;

			_tip.gameObject.SetActive	(value != TipStatus.IsNormal&&value != TipStatus.IsRepair);
			_tip.SetImageRegion			(TextureTips[index]);
			repairView.gameObject.SetActive(value == TipStatus.IsRepair);
		}
	}

	public void	ShowHighLight()
	{
		// Must run before HideHighLight, because the original z is captured only here.
		_z	= transform.position.z;
		_highLight.gameObject.SetActive(true);
		_highLight.gameObject.AddComponent<FadeInOutAnimation>();
		// The card is moved to z -190 while highlighted; the saved z undoes this.
		transform.position	= new Vector3(transform.position.x,transform.position.y,-190);
	}

	public void	HideHighLight()
	{
		_highLight.gameObject.SetActive(false);
		FadeInOutAnimation	script	= _highLight.gameObject.GetComponent<FadeInOutAnimation>();
		if(script != null)
		{
			Destroy(script);
		}
		transform.position	= new Vector3(transform.position.x,transform.position.y,_z);
	}
}

/*
 * Controls the city header bar: buttons to switch city up or down, the city name, a reputation
 * badge with its value, a tier progress marker and a background image per tier. The city rank
 * entry and reputation badge are created from prefabs on first use and parented under this bar. A
 * flashing tutorial can be added to both switch buttons, and clicking either one ends it. Show and
 * Hide are called by the right entry panel and fade the bar while sliding the buttons out from the
 * centre.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;

public class MenuSelectCityBarView : UnityEngine.MonoBehaviour  
{
	[UnityEngine.SerializeField] private CommonButtonWithMask _switchCityDownBtn;
	[UnityEngine.SerializeField] private CommonButtonWithMask _switchCityUpBtn;
	
	[UnityEngine.SerializeField] private UnityEngine.GameObject _cityNameBar;
	[UnityEngine.SerializeField] private NativeTextSprite _cityName;
	
	[UnityEngine.SerializeField] private UnityEngine.GameObject _reputationBar;
	[UnityEngine.SerializeField] private UnityEngine.GameObject _reputationAssembly;
	[UnityEngine.SerializeField] private NativeTextSprite _reputationValue;
	
	[UnityEngine.SerializeField] private UnityEngine.GameObject _switchCityProgressBar;
	[UnityEngine.SerializeField] private Sprite9 _switchCityProgressLight;
	
	[UnityEngine.SerializeField] private TouchableObject _reputationTouch;
	
	[UnityEngine.SerializeField] UnityEngine.GameObject PrefabCityRankEntry;
	private MenuCityRankEntryView _cityRankEntry;
	[UnityEngine.SerializeField] private Sprite9 _imageBG;
	
	[UnityEngine.SerializeField] UnityEngine.GameObject PrefabReputationView;
	private GloryView _reputationView;
	
	public UnityEngine.GameObject reputationBar
	{
		get{return _reputationBar;}
	}
	
	void Awake()
	{
		// Reading cityRankEntry here creates it, so the entry exists as soon as the bar does.
		cityRankEntry.transform.localPosition = new UnityEngine.Vector3(278.2f,9,-1);
	}
	
	public void SetReputationDownEvent(Action<TouchWrapper> onAction)
	{
		_reputationTouch.SetDownEvent(onAction);
	}
	
	public void SetReputationUpEvent(Action onAction)
	{
		_reputationTouch.SetUpEvent(onAction);
	}
	
	public void SetSwitchCityDownEvent(Action action)
	{
		// The caller's action runs first, then any switch-city tutorial is removed from both
		// buttons.
		_switchCityDownBtn.touchableObject.SetClickEvent(()=>{if(action != null) action(); CompleteChangeCityTutorial();  });
	}
	
	public void SetSwitchCityUpEvent(Action action)
	{
		_switchCityUpBtn.touchableObject.SetClickEvent(()=>{if(action != null) action(); CompleteChangeCityTutorial();  });
	}
	
	/// <summary>
	/// Whether the down button already has the tutorial decides for both buttons, so repeat calls
	/// add nothing.
	/// </summary>
	public void BeginCityTutorial()
	{
		TutorialBehaviour tb = _switchCityDownBtn.GetComponent<TutorialBehaviour>();
		if(tb != null)
		{
			return;
		}
		TutorialBehaviour downTutorial = _switchCityDownBtn.gameObject.AddComponent<TutorialBehaviour>();
		downTutorial.isFlash = true;
		downTutorial.maxAlpha = 0.7f;
		TutorialBehaviour upTutorial = _switchCityUpBtn.gameObject.AddComponent<TutorialBehaviour>();
		upTutorial.isFlash = true;
		upTutorial.maxAlpha = 0.7f;
	}
	
	/// <summary>
	/// Puts each button back to its normal shader, white tint and resting x of ±140, the same
	/// targets Show slides them to. A button without a tutorial is left untouched.
	/// </summary>
	public void CompleteChangeCityTutorial()
	{
		TutorialBehaviour downTutorial = _switchCityDownBtn.GetComponent<TutorialBehaviour>();
		if(downTutorial != null)
		{
			downTutorial.DestroySelf();
			_switchCityDownBtn.GetComponent<Sprite9>().ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			_switchCityDownBtn.GetComponent<Sprite9>().meshWrapper.Color = UnityEngine.Color.white;
			_switchCityDownBtn.transform.localPosition = new UnityEngine.Vector3(-140,1,-1);
		}
		
		TutorialBehaviour upTutorial = _switchCityUpBtn.GetComponent<TutorialBehaviour>();
		if(upTutorial != null)
		{
			upTutorial.DestroySelf();
			_switchCityUpBtn.GetComponent<Sprite9>().ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			_switchCityUpBtn.GetComponent<Sprite9>().meshWrapper.Color = UnityEngine.Color.white;
			_switchCityUpBtn.transform.localPosition = new UnityEngine.Vector3(140,1,-1);
		}
	}
	
	public string cityName
	{
		set
		{
			// The name is shown in upper case using invariant culture rules.
			_cityName.text = value.ToUpperInvariant();
			_cityName.GetComponent<TextScaleFit>().Fit();
		}
	}
	
	
	public void SetReputationBar(Lantevan.JallaBex.Protocol.Common.ReputationLevel reputationLevel,int reputationValue)
	{
		reputationView.reputationLevel = reputationLevel;

		_reputationValue.text = reputationValue.ToString();
		
		// Centres the badge and value as a group: a value text 60 wide at scale 1 puts the badge
		// at (60 + 40) / -2 = -50.
		float dx = (_reputationValue.textMesh.LocalSize.x*_reputationValue.transform.localScale.x+40)/-2;
		reputationView.transform.localPosition = new UnityEngine.Vector3(dx,2.6f,-1);
		_reputationAssembly.transform.localPosition = new UnityEngine.Vector3(17.4f,0,-1);
	}
	
	public int currentCityTier
	{
		set
		{
			// Tier 1 has no lower city and tier 6 has no higher one, so each hides the button that
			// would leave the range.
			if(value == 1)
			{
				_switchCityDownBtn.gameObject.SetActive(false);
				_switchCityUpBtn.gameObject.SetActive(true);
			}
			else if(value == 6)
			{
				_switchCityDownBtn.gameObject.SetActive(true);
				_switchCityUpBtn.gameObject.SetActive(false);
			}else
			{
				_switchCityDownBtn.gameObject.SetActive(true);
				_switchCityUpBtn.gameObject.SetActive(true);
			}
			// The marker steps 106.2 units per tier: tier 1 is at -265.5 and tier 6 at 265.5.
			float dx = -265.5f+106.2f*(value-1);
			iTween.MoveTo(_switchCityProgressLight.gameObject,iTween.Hash("islocal",true,"x",dx,"easetype",iTween.EaseType.easeOutSine,"time",0.2f));
		
			// Background images are keyed zero-based, so tier 3 loads "cityTitleBG_2".
			bgImage =  LeagueImageAssetManager.LoadImage("cityTitleBG_"+(value-1));	
		}
	}
	
	public MenuCityRankEntryView cityRankEntry
	{
		get
		{
			if(_cityRankEntry == null)
			{
				_cityRankEntry = (UnityEngine.Object.Instantiate(PrefabCityRankEntry) as UnityEngine.GameObject).GetComponent<MenuCityRankEntryView>();
				_cityRankEntry.transform.parent = transform;
			}
			return _cityRankEntry;
		}
		
	}

	TextureRegion bgImage
	{
		set
		{
			_imageBG.SetImageRegion(value);
			_imageBG.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
		}
	}
	
	/// <summary>
	/// Created under the reputation group at 0.8 scale on first use; SetReputationBar moves it
	/// afterwards.
	/// </summary>
	GloryView reputationView
	{
		get
		{
			if(_reputationView == null)
			{
				_reputationView = (UnityEngine.Object.Instantiate(PrefabReputationView) as UnityEngine.GameObject).GetComponent<GloryView>();
				_reputationView.transform.parent = _reputationAssembly.transform;
				_reputationView.transform.localScale = new UnityEngine.Vector3(0.8f,0.8f,1);
				_reputationView.transform.localPosition = new UnityEngine.Vector3(0,2.6f,-1);
			}
			return _reputationView;
		}
	}

	public void Show()
	{
		_switchCityProgressLight.gameObject.SetActive(true);
		gameObject.SetActive(true);
		// Stops a fade still running from an earlier Show or Hide before starting the fade-in.
		StopAllCoroutines();
		StartCoroutine(AnimationUtils.RectMeshFadeIn(transform,0.2f,0,1,0));
		// Both buttons start at the centre and slide out to ±140 while the name bar grows from
		// zero scale.
		_switchCityDownBtn.transform.localPosition = new UnityEngine.Vector3(0,1,_switchCityDownBtn.transform.localPosition.z);
		_switchCityUpBtn.transform.localPosition = new UnityEngine.Vector3(0,1,_switchCityUpBtn.transform.localPosition.z);
		_cityNameBar.transform.localScale = new UnityEngine.Vector3(0,0,1);
		
		iTween.MoveTo(_switchCityUpBtn.gameObject,iTween.Hash("islocal",true,"x",140,"time",0.5f));
		iTween.MoveTo(_switchCityDownBtn.gameObject,iTween.Hash("islocal",true,"x",-140,"time",0.5f));
		iTween.ScaleTo(_cityNameBar,iTween.Hash("scale",new UnityEngine.Vector3(1,1,1),"time",0.5f));
		
	} 
	
	public void Hide()
	{
		_switchCityProgressLight.gameObject.SetActive(false);
		// StartCoroutine cannot run on an inactive object, so the fade-out is skipped when the bar
		// is not shown. The bar itself is left active.
		if(gameObject.activeInHierarchy)
		{
			StartCoroutine(AnimationUtils.RectMeshFadeOut(transform,0.1f,1,0,0));
		}
	}
	
}

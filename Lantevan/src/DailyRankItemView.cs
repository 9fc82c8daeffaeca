/*
 * Displays one row of the daily rank list. It turns a zero-based rank index into a medal or a
 * number, turns a rank change into a colored arrow and count, and fills in the name, car and
 * best-time text. Awake builds the glory, avatar and flag subviews from prefabs, so their getters
 * return null before Awake has run. OnEnable then switches the glory view's shaders.
 */
using UnityEngine;


using Lantevan.Jallabex.Protocol;

public class DailyRankItemView : UIContainerItem {

	public TextureRegion clubNumber1;	//金牌
	public TextureRegion clubNumber2;	//银牌
	public TextureRegion clubNumber3;	//铜牌
	public TextureRegion clubNumberDefault;
	
	public TextureRegion clubRankUp;
	public TextureRegion clubRankDown;
	
	[SerializeField]
	private Sprite _ranking;
	[SerializeField]
	private NativeTextSprite _rankingCount;
	[SerializeField]
	private Sprite _arrow;
	[SerializeField]
	private Sprite _equal;
	[SerializeField]
	private NativeTextSprite _riseCount;
	
	[SerializeField]
	private GameObject PrefabAvatarView;
	AvatarView _avatar;
	
	[SerializeField]
	private NativeTextSprite _name;
	
	/// <summary>
	/// Takes a zero-based index and shows value + 1, so 4 shows 5. Indexes 0 to 2 show a medal
	/// image and hide the number. A negative value shows "--" with no medal.
	/// </summary>
	public int rankingCount{
		set{
			if(value < 0){
				_rankingCount.text = "--";
			}
			else{
				_rankingCount.text = (value + 1) + "";
			}
			
			if(value == 0){
				_ranking.SetImageRegion(clubNumber1);
				_rankingCount.gameObject.SetActive(false);
			}
			else if(value == 1){
				_ranking.SetImageRegion(clubNumber2);
				_rankingCount.gameObject.SetActive(false);
			}
			else if(value == 2){
				_ranking.SetImageRegion(clubNumber3);
				_rankingCount.gameObject.SetActive(false);
			}
			else{
				_ranking.SetImageRegionToNull();
				_rankingCount.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// A positive value shows a green up arrow with the count. A negative value shows a red down
	/// arrow with the absolute value, so -3 shows 3. Zero shows the equal sign and 0.
	/// </summary>
	public int riseCount{
		set{
			if(value > 0){
				_arrow.gameObject.SetActive(true);
				_equal.gameObject.SetActive(false);
				
				_arrow.SetImageRegion(clubRankUp);
				_riseCount.textMesh.Color = Color.green;
				_riseCount.text = value + "";
			}
			else if(value < 0){
				_arrow.gameObject.SetActive(true);
				_equal.gameObject.SetActive(false);
				
				_arrow.SetImageRegion(clubRankDown);
				_riseCount.textMesh.Color = Color.red;
				_riseCount.text = (- value) + "";
			}
			else{
				_arrow.gameObject.SetActive(false);
				_equal.gameObject.SetActive(true);
				
				_riseCount.text = 0 + "";
			}
		}
	}
	
	public FlagView flagView{
		get{ return _flagView; }
	}
	
	public AvatarView avatar{
		get{
			return _avatar;
		}
	}
	
	public string name{
		set{
			_name.text = value + "";
		}
	}
	
	
	public GloryView gloryView{
		get{
			return _gloryView;
		}
	}
	
	[SerializeField]
	private NativeTextSprite _carBrand;
	public string carBrand{
		set{
			_carBrand.text = value + "";
		}
	}
		
	[SerializeField]
	private NativeTextSprite _carType;
	public string carType{
		set{
			_carType.text = value + "";
		}
	}

	[SerializeField]
	private NativeTextSprite _bestResults;
	public float bestResults{
		set{
			// Zero is shown as dashes. Other values get three decimals, so 12.3456 shows 12.346.
			if(value != 0){
				_bestResults.text = value.ToString("F3");
			}
			else{
				_bestResults.text = "----";
			}
		}
	}
	
	[SerializeField]
	private GameObject PrefabFlagView;
	FlagView _flagView;
	
	public GameObject PrefabGloryView;
	GloryView _gloryView;
	
	[SerializeField]
	private BrandLogoView _carLogo;
	public BrandLogoView carLogo{
		get{
			return _carLogo;
		}
	}
	
	void Awake(){
		// Each subview is created from its prefab, parented to this row and placed at a fixed
		// local offset.
		_gloryView = (Instantiate(PrefabGloryView) as GameObject).GetComponent<GloryView>();
		_gloryView.transform.parent = this.transform;
		_gloryView.transform.localPosition = new Vector3(-93, -14, -1);

		_avatar = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
		_avatar.transform.parent = this.transform;
		_avatar.transform.localScale = new Vector3(0.42f, 0.42f, 1);
		_avatar.transform.localPosition = new Vector3(-145, 0.5f, -2);
		_avatar.clip = true;
		_avatar.hasFrame = true;
		

		_flagView = (Instantiate(PrefabFlagView) as GameObject).GetComponent<FlagView>();
		_flagView.transform.parent = this.transform;
		_flagView.transform.localScale = new Vector3(0.8f, 0.8f, 1);
		_flagView.transform.localPosition = new Vector3(-53, -14, -1);
		_flagView.clip = true;
	}
	
	void OnEnable(){
		// Relies on Awake having created the glory view, since Unity runs Awake before OnEnable.
		// Children without a ChangeShaderTo handler are skipped.
		gloryView.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
	}
	
	public void DestroySelf(){
		GameObject.DestroyImmediate(this.gameObject);
	}
	
	/// <summary>
	/// Fixed row size of 800 by 70, wider than the separator row.
	/// </summary>
	public override Vector2 size{
		get{
			return new Vector2(800, 70);
		}
	}
}

/*
 * A row in the club ranking list. Awake finds the child widgets by path and links touch down and
 * up to a pressed flag. Each property setter stores its value in a *ForSelected field and updates
 * the matching widget at once, so each getter returns the value last set. A click runs the given
 * action and then Selected. Selected raises delegateOnItemSelected and highlights the background
 * only when this row's clubID matches the player's club. Selected and SelectedAgain both read
 * ClubData.myClub without a null check.
 */
using System;
using UnityEngine;

public class GuildRankingItemView : UIContainerItem 
{	
	private TouchableObject _touch;
	private Sprite _bg;
	private Sprite _ranking;
	
	//club rank
	[SerializeField] private NativeTextSprite _rankingCount;
	[SerializeField] private Sprite _clubLogo;
	
	private Sprite _arrow;
	private Sprite _equal;
	private NativeTextSprite _riseCount;
	
	private Sprite _guildIcon;
	private NativeTextSprite _guildName;
	private NativeTextSprite _member;
	private int _memberCount = 0;
	private int _memberSize = 0;

	private NativeTextSprite _contribution;
	
	public TextureRegion clubRankItemSelected;
	public TextureRegion clubNumber1;
	public TextureRegion clubNumber2;
	public TextureRegion clubNumber3;
	public TextureRegion clubNumberDefault;
	public TextureRegion clubRankDown;
	public TextureRegion clubRankUp;
	
	// for select
	private int _rankingCountForSelected;
	private int _riseCountForSelected;
	/// <summary>
	/// The value stays at -1 until a club ID is assigned.
	/// </summary>
	private int _clubID = -1;
	private TextureRegion _guildIconForSelected;
	private string _guildNameForSelected;
	private int _memberCountForSelected;
	private int _memberSizeForSelected;
	private int _contributionForSelected;
	
	private void Awake()
	{
		// The children Ranking, Arrow, Equal, Arrow/Value, GuildIcon, GuildName, Member/Value and
		// RankCup/Value must exist, or the GetComponent calls on the Find results fail.
		_touch = GetComponent<TouchableObject>();
		_bg	= GetComponent<Sprite>();
		_ranking = transform.Find("Ranking").GetComponent<Sprite>();
		
		_arrow =  transform.Find("Arrow").GetComponent<Sprite>();
		_equal =  transform.Find("Equal").GetComponent<Sprite>();
		_riseCount = transform.Find("Arrow/Value").GetComponent<NativeTextSprite>();

		_guildIcon = transform.Find("GuildIcon").GetComponent<Sprite>();
		_guildName = transform.Find("GuildName").GetComponent<NativeTextSprite>();
		_member = transform.Find("Member/Value").GetComponent<NativeTextSprite>();

		_contribution =  transform.Find("RankCup/Value").GetComponent<NativeTextSprite>();

		// The background starts with no image at 737x61. Start sets the same size again.
		_bg.SetImageRegionToNull();
		_bg.rectangle.Size = new Vector2(737f, 61f);
		
		_touch.SetDownEvent(()=>{
			_isDown = true;
		});
		
		_touch.SetUpEvent(()=>{
			_isDown = false;
		});
	}

	void Start()
	{
		_bg.rectangle.Size = new Vector2(737f, 61f);
	}

	public void SetClickEvent( Action action ){
		_touch.SetClickEvent(()=>{
			if(action != null) {
				action();
			}
			// Selection happens after the caller's action has run.
			this.Selected();
		});
	}

	public event Action<GuildRankingItemView> delegateOnItemSelected;

	bool _isSelected;
	bool _isDown;
	
	public void Selected(){
		_isSelected = true;
		if(delegateOnItemSelected != null){
			delegateOnItemSelected(this);
		}

		// Only the player's own club gets the highlight image and shader. Other rows keep the
		// cleared background.
		if(ClubData.myClub.hasClub && clubID == ClubData.myClub.ID)
		{
			_bg.SetImageRegion( clubRankItemSelected );
			_bg.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			_bg.rectangle.Size = new Vector2(737f, 61f);
		}
	}
	
	/// <summary>
	/// This repeats the highlight of Selected but raises no delegateOnItemSelected event.
	/// </summary>
	public void SelectedAgain(){
		_isSelected = true;
		if(ClubData.myClub.hasClub && clubID == ClubData.myClub.ID)
		{
			_bg.SetImageRegion( clubRankItemSelected );
			_bg.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			_bg.rectangle.Size = new Vector2(737f, 61f);
		}
	}
	
	
	public void UnSelected(){
		// This only clears the flag; the background image set by Selected stays as it is.
		if(!_isSelected) return;
		_isSelected = false;
	}
	
	/////////////////////
	// postage things
	/////////////////////
	public void NotifyTouchUp(TouchWrapper w){
		// The release is forwarded only if a down event on this row set _isDown.
		if(!_isDown) return;
		_touch.NotifyUp(w);

	}
	
	public int logoID{
		set{
			// A negative ID clears the logo. Otherwise the logo is loaded by name; for example, 7
			// loads "clubLogo_7".
			if(value < 0){
				_clubLogo.SetImageRegionToNull();
			}else{
				_clubLogo.SetImageRegion(ClubAssetManager.LoadLogo("clubLogo_" + value));
			}
			_clubLogo.ChangeShaderTo("Lantevan2D/TransColorZGreater");
		}
	}
	
	public int rankingCount{
		get{return _rankingCountForSelected;}
		set{
			_rankingCountForSelected = value;
			_rankingCount.text = value + "";
			
			// Ranks 1 to 3 show a number image and hide the text.
			if(value == 1){
				_ranking.SetImageRegion(clubNumber1);
				_rankingCount.gameObject.SetActive(false);
			}else if(value == 2){
				_ranking.SetImageRegion(clubNumber2);
				_rankingCount.gameObject.SetActive(false);
			}else if(value == 3){
				_ranking.SetImageRegion(clubNumber3);
				_rankingCount.gameObject.SetActive(false);
			}else{
				_ranking.SetImageRegionToNull();
				_rankingCount.gameObject.SetActive(true);
				// The thresholds divide by 10 first, so v < 10000 means a value under 100000. For
				// example, rank 25 gives v 2, scale 0.85 and y 12.5; rank 2000000 gives v 200000,
				// scale 0.6.
				int v = value / 10;
				if(v < 10000){
					_rankingCount.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
					_rankingCount.transform.localPosition = new Vector3(-1f, 12.5f, -1f);
				}else if(v < 100000){
					_rankingCount.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
					_rankingCount.transform.localPosition = new Vector3(-1f, 10.5f, -1f);
				}else if(v < 1000000){
					_rankingCount.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
					_rankingCount.transform.localPosition = new Vector3(-1f, 9.17f, -1f);
				}else{
					_rankingCount.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
					_rankingCount.transform.localPosition = new Vector3(-1f, 7.83f, -1f);
				}
			}
		}
	}
	
	public int riseCount{
		get{return _riseCountForSelected;}
		set{
			_riseCountForSelected = value;
			if(value > 0){
				_arrow.gameObject.SetActive(true);
				_equal.gameObject.SetActive(false);
				_arrow.SetImageRegion(clubRankUp);
				_riseCount.textMesh.Color = Color.green;
				_riseCount.text = value + "";
			}else if(value < 0){
				_arrow.gameObject.SetActive(true);
				_equal.gameObject.SetActive(false);
				_arrow.SetImageRegion(clubRankDown);
				_riseCount.textMesh.Color = Color.red;
				// A drop shows its absolute value in red; for example, -4 is shown as "4". Zero
				// shows the equal sign and "0".
				_riseCount.text = -value + "";
			}else{
				_arrow.gameObject.SetActive(false);
				_equal.gameObject.SetActive(true);
				_riseCount.text = 0 + "";
			}

			// The signed value is used here, so any negative rise falls in the first branch; for
			// example, -500000 gives v -50000, scale 0.75.
			int v = value / 10;
			if(v < 10000){
				_riseCount.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
				_riseCount.transform.localPosition = new Vector3(0f, -7.5f, 0f);
			}else if(v < 100000){
				_riseCount.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
				_riseCount.transform.localPosition = new Vector3(0f, -8.5f, 0f);
			}else if(v < 1000000){
				_riseCount.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
				_riseCount.transform.localPosition = new Vector3(0f, -9.17f, 0f);
			}else{
				_riseCount.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
				_riseCount.transform.localPosition = new Vector3(0f, -9.83f, 0f);
			}
		}
	}
	
	public TextureRegion guildIcon{
		get{return _guildIconForSelected;}
		set{
			_guildIconForSelected = value;
			_guildIcon.SetImageRegion(value);
		}
	}
	
	public string guildName{
		get{return _guildNameForSelected;}
		set{
			_guildNameForSelected = value;
			_guildName.text = value;
		}
	}
	
	public int clubID{
		get{return _clubID;}
		set{_clubID = value;}
	}
	
	public int memberCount{
		get{return _memberCountForSelected;}
		set{
			_memberCountForSelected = value;
			// The member count and size setters both rewrite the "count/size" text; for example,
			// 12 and 30 show "12/30". Until the other value is set, its part reads 0.
			_memberCount = value;
			LayoutMember();
		}
	}
	
	public int memberSize{
		get{return _memberSizeForSelected;}
		set{
			_memberSizeForSelected = value;
			_memberSize = value;
			LayoutMember();
		}
	}
	
	public int contribution{
		get{return _contributionForSelected;}
		set{
			_contributionForSelected = value;
			_contribution.text = value + "";
		}
	}
	
	private void LayoutMember(){
		_member.text = _memberCount + "/" + _memberSize;
	}
	
	public void DestroySelf(){
		// DestroyImmediate removes the object at once rather than at the end of the frame.
		DestroyImmediate(gameObject);
	}

	public override Vector2 size{
		// The reported layout size is 800 wide, wider than the 737 background.
		get {return new Vector2(800f, 61f);}
	}
}

/*
 * Renders one club row in a club ranking list: rank badge or number, name, icon, member count and
 * points. It also handles touch and selection. Awake records press state through the touch
 * object's down and up events, and NotifyTouchUp forwards a release only after a press was seen.
 * SetClickEvent wraps the caller's action with a button click sound.
 */
using System;
using UnityEngine;
using Lantevan.JallaBex;

public class ClubRankItemView : MonoBehaviour{

	[SerializeField]
	private Sprite _rankNumberBg;
	[SerializeField]
	private NativeTextSprite _rankNumberText;
	[SerializeField]
	private Sprite _clubIcon;
	[SerializeField]
	private NativeTextSprite _clubName;
	[SerializeField]
	private NativeTextSprite _clubMembers;
	[SerializeField]
	private NativeTextSprite _clubGlory;

	[SerializeField]
	private TouchableObject _touchPlace;
	[SerializeField]
	private Sprite9 _highLight;
	private bool _isDown;

	[SerializeField]
	private TextureRegion[] _clubNumberBgTexture = new TextureRegion[3];

	

	private void Awake(){
		isSelected = false;
		_touchPlace.SetDownEvent(()=>{
			_isDown = true;
		});
		_touchPlace.SetUpEvent(()=>{
			_isDown = false;
		});
	}

	/// <summary>
	/// Forwards the release only when a press was recorded, so an up without a matching down is
	/// ignored.
	/// </summary>
	private void NotifyTouchUp(TouchWrapper w){
		if(_isDown){_touchPlace.NotifyUp(w);}
	}

	public int rankNumber{
		set{
			// Ranks 1 to 3 show a badge texture picked by value-1 and hide the text. Any other
			// value, including zero or negatives, shows the text instead.
			switch(value){
				case 1:
				case 2:
				case 3:
					_rankNumberBg.SetImageRegion(_clubNumberBgTexture[value-1]);
					_rankNumberBg.gameObject.SetActive(true);
					_rankNumberText.gameObject.SetActive(false);
					break;
				default:
					_rankNumberBg.gameObject.SetActive(false);
					_rankNumberText.gameObject.SetActive(true);
					break;
			}
			// The text is still set when it is hidden. A value of 0 or below shows "----".
			if(value<=0){
				_rankNumberText.text = "----";
			}else{
				_rankNumberText.text = value.ToString();
			}
			_rankNumberText.GetComponent<TextScaleFit>().Fit();
		}
	}
	public string clubName{
		set{
			// The name is clipped to a width of 180.
			_clubName.SetClipTextWithLimitWidth(value,180);
		}
	}
	public int clubID{ get; set; }
	public TextureRegion clubIcon{
		set{
			_clubIcon.SetImageRegion(value);
		}
	}
	public void setClubMember(int currMember,int max){
		// Produces text such as "12/30".
		_clubMembers.text = currMember+"/"+max;
	}
	public int clubPoint{
		set{
			_clubGlory.text = value.ToString();
		}
	}
	public void SetClickEvent(Action delegateOnClick){
		_touchPlace.SetClickEvent(()=>{
			AudioController.PlayButtonClick();
			// A null action still plays the click sound.
			if(delegateOnClick!=null)
			{delegateOnClick();}});
	}

	public bool isSelected{
		set{
			// When a child named "MyClubBG" exists, the highlight always stays hidden, whatever
			// value is passed.
			if(transform.Find("MyClubBG") != null){
				_highLight.gameObject.SetActive(false);
				return;
			}
			_highLight.gameObject.SetActive(value);
		}
	}
}

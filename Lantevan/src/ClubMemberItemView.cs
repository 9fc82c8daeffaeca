/*
 * One row of the club member list. It shows a name, a level, an online tag, and lazily created
 * avatar, glory and flag views placed under _wrapper. Opening the row scales _detailUI from 0 to 1
 * in height with iTween. On each tween update, OnScaleChange grows the layout item and the touch
 * rectangle by 90 times the current scale, and OnShowEnd or OnHideEnd fixes the final size.
 * SetDetailInfo chooses which action buttons appear, depending on whether the viewer owns the club
 * and whether the row is their own. The row and its buttons share one pressed flag, _isDown.
 */
using UnityEngine;

public class ClubMemberItemView : UIContainerItem 
{
	[SerializeField]	private GameObject PrefabAvatarView;
	[SerializeField]	private GameObject PrefabGloryView;
	[SerializeField]	private GameObject PrefabFlagView;
	[SerializeField]	private NativeTextSprite _name;
	[SerializeField]	private NativeTextSprite _level;
	[SerializeField]	private GameObject _onlineTag; 
	[SerializeField]	private GameObject _wrapper; 
	[SerializeField]	private GameObject _mainUI; 
	[SerializeField]	private GameObject _detailUI; 
	[SerializeField]	private GameObject _selectLight; 
	
	
	[SerializeField]	private CommonButtonWithMask _detailBt;
	[SerializeField]	private CommonButtonWithMask _outgoingBt;
	[SerializeField]	private CommonButtonWithMask _expelledBt;
	[SerializeField]	private CommonButtonWithMask _presidentBt;
	[SerializeField]	private CommonButtonWithMask _eliteBt;
	[SerializeField]	private GameObject _pressLight; 
	/// <summary>
	/// A blank row hides _wrapper and replaces its click handler with an empty one.
	/// </summary>
	private bool _isBlank = true;
	private AvatarView _avatar;
	private GloryView _glory;
	private FlagView _flagView;
	/// <summary>
	/// Set by a press on the row or on any of its five buttons, and cleared on release;
	/// NotifyTouchUp checks it.
	/// </summary>
	private bool _isDown;
	
	/// <summary>
	/// Written by both SetItemState and the Show/Hide detail methods.
	/// </summary>
	public bool _isOpen = false;
	
	public int friendID{get;set;}
	
	
	private void Awake()
	{
		touchableObject.SetDownEvent(()=>{
			_pressLight.SetActive(true);
			_isDown = true;
		});
		touchableObject.SetUpEvent(()=>{
			_pressLight.SetActive(false);
			_isDown = false;
		});
		
		_detailBt.delegateOnDown += ()=>_isDown = true;
		_detailBt.delegateOnUp += ()=>_isDown = false;
		_outgoingBt.delegateOnDown += ()=>{
			_isDown = true;
			// Holding a position button shows a tooltip at that button, and releasing it hides the
			// tooltip.
			HelpTip.Show(_outgoingBt.transform, StringConfig.GetString("ClubPositionClickTips"), _outgoingBt.transform.position);
		};
		_outgoingBt.delegateOnUp += ()=>{
			_isDown = false;
			HelpTip.Hide();
		};
		
		_presidentBt.delegateOnDown += ()=>{
			_isDown = true;
			HelpTip.Show(_presidentBt.transform, StringConfig.GetString("ClubPositionClickTips"), _presidentBt.transform.position);
		};
		_presidentBt.delegateOnUp += ()=>{
			_isDown = false;
			HelpTip.Hide();
		};
		_eliteBt.delegateOnDown += ()=>{
			_isDown = true;
			HelpTip.Show(_eliteBt.transform, StringConfig.GetString("ClubPositionClickTips"), _eliteBt.transform.position);
		};
		_eliteBt.delegateOnUp += ()=>{
			_isDown = false;
			HelpTip.Hide();
		};	
		_expelledBt.delegateOnDown += ()=>_isDown = true;
		_expelledBt.delegateOnUp += ()=>_isDown = false;
	}
	
	/// <summary>
	/// Only acts while a press is pending. It then passes the release to the row and to all five
	/// buttons, so each of them receives it.
	/// </summary>
	private void NotifyTouchUp(TouchWrapper w)
	{
		if(_isDown == true)
		{
			touchableObject.NotifyUp(w);
			_detailBt.touchableObject.NotifyUp(w);
			_outgoingBt.touchableObject.NotifyUp(w);
			_eliteBt.touchableObject.NotifyUp(w);
			_presidentBt.touchableObject.NotifyUp(w);
			_expelledBt.touchableObject.NotifyUp(w);
		}
	}
	
	public FlagView flagView
	{
		get{
			if(_flagView == null)
			{
				// Created the first time it is read, then reused. It is placed at half scale
				// beside the name.
				_flagView = (Instantiate(PrefabFlagView) as GameObject).GetComponent<FlagView>();
				_flagView.transform.parent = _wrapper.transform;
				_flagView.transform.localScale = new Vector3(0.5f,0.5f,1);
				_flagView.transform.localPosition = new Vector3(65,-13,-1);
				
				_flagView.clip = true;
			}
			
			return _flagView;
		}
	}
	
	public AvatarView avatar
	{
		get
		{
			
			if(_avatar == null)
			{
				// Same lazy pattern as flagView; the avatar is clipped and framed.
				_avatar = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
				_avatar.transform.parent = _wrapper.transform;
				_avatar.transform.localScale = new Vector3(0.48f,0.48f,1);
				_avatar.transform.localPosition = new Vector3(-88,1,-2);
				
				_avatar.clip = true;
				_avatar.hasFrame = true;
			}
			
			return _avatar;
		}
	}
	
	public void SetItemState(bool isOpen)
	{
		_isOpen = isOpen;
		if(isOpen)
		{
			ShowDetail();
		}
		else
		{
			HideDetail();
		}
	}
	
	private void OnShowEnd()
	{
		// Final open size: the base 253x77 plus 90 gives 253x167. The main UI sits 45 up, half of
		// the added height.
		GetComponent<XLayouts.XItem>().SetSize (size + new Vector2(0,90)); 
		_mainUI.transform.localPosition = new Vector3(0,45,-5);
		
		rectangle.Size = size + new Vector2(0,90);
	}
	
	
	private void OnScaleChange()
	{
		// Height follows the tween's current scale. For example, 0.5 gives 45, a row size of
		// 253x122 and the main UI at y 22.5.
		float height = 90 * _detailUI.transform.localScale.y;

		GetComponent<XLayouts.XItem>().SetSize (size + new Vector2(0,height)); 
		_mainUI.transform.localPosition = new Vector3(0,0.5f * height,-5);
		
		rectangle.Size = size + new Vector2(0,height);
	}
	
	private void ShowDetail()
	{
		_isOpen = true;
		_selectLight.SetActive(true);
		_detailUI.SetActive(true);
		// Starts collapsed so the tween grows it from zero height.
		_detailUI.transform.localScale = new Vector3(1,0,1);
		
		SetDetailInfo();
		
		// Stops any running open or close tween so two tweens do not drive the scale at once.
		iTween.Stop(_detailUI);
		// iTween invokes the callbacks by their names on this GameObject, so renaming
		// OnScaleChange, OnShowEnd or OnHideEnd breaks them without a compile error.
		iTween.ScaleTo(_detailUI, iTween.Hash("scale", new Vector3(1,1,1), "time", 0.3f, 
		                                           "easetype", iTween.EaseType.linear, "onupdate", "OnScaleChange", "onupdatetarget", gameObject, 
		                                              "oncomplete", "OnShowEnd", "oncompletetarget", gameObject));
	}
	
	private void HideDetail()
	{
		_isOpen = false;
		
		iTween.Stop(_detailUI);
		iTween.ScaleTo(_detailUI, iTween.Hash("scale", new Vector3(1,0,1), "time", 0.3f, 
		                                              "easetype", iTween.EaseType.linear, "onupdate", "OnScaleChange", "onupdatetarget", gameObject, 
		                                              "oncomplete", "OnHideEnd", "oncompletetarget", gameObject));
	}
	
	private void OnHideEnd()
	{
		// The detail stays active through the shrink and is turned off only once it has finished.
		_detailUI.SetActive(false);
		GetComponent<XLayouts.XItem>().SetSize (size); 
		
		
		rectangle.Size = size;
		_selectLight.SetActive(false);
		_mainUI.transform.localPosition = new Vector3(0,0,-5);
	}
	
	private void SetDetailInfo()
	{
		// When the viewer is not the owner, the button visibility is left as it was.
		if(ClubController.isMeClubOwner == true)
		{
			// An owner viewing their own row gets only the outgoing button, and the detail button
			// sits lower. On other rows the owner gets the expel, president and elite buttons.
			if(friendID == UserProfile.userId)
			{
				_detailBt.transform.localPosition = new Vector3(-61,-80,-1);
				_outgoingBt.gameObject.SetActive(true);
				_expelledBt.gameObject.SetActive(false);
				_presidentBt.gameObject.SetActive(false);
				_eliteBt.gameObject.SetActive(false);
			}	
			else
			{
				_detailBt.transform.localPosition = new Vector3(-61,-60,-1);
				_outgoingBt.gameObject.SetActive(false);
				_expelledBt.gameObject.SetActive(true);
				_presidentBt.gameObject.SetActive(true);
				_eliteBt.gameObject.SetActive(true);
			}
		}
	}
	
	public void SetClickEvent(System.Action clickEvent)
	{
		// The click sound plays even when clickEvent is null.
		touchableObject.SetClickEvent(()=>{
			AudioController.PlayButtonClick();
			if(clickEvent != null)
			{
				clickEvent.Invoke();
			}
		});
	}
	
	public void SetDetailClickEvent(System.Action clickEvent)
	{
		_detailBt.touchableObject.SetClickEvent(()=>{
			if(clickEvent != null)
			{
				clickEvent.Invoke();
			}
		});
	}
	
	public void SetOutgoingClickEvent(System.Action clickEvent)
	{
		_outgoingBt.touchableObject.SetClickEvent(()=>{
			if(clickEvent != null)
			{
				clickEvent.Invoke();
			}
		});
	}
	public void SetPresidentClickEvent(System.Action clickEvent)
	{
		_presidentBt.touchableObject.SetClickEvent(()=>{
			if(clickEvent != null)
			{
				clickEvent.Invoke();
			}
		});
	}
	
	public void SetEliteClickEvent(System.Action clickEvent)
	{
		_eliteBt.touchableObject.SetClickEvent(()=>{
			if(clickEvent != null)
			{
				clickEvent.Invoke();
			}
		});
	}
	
	public void SetExpelledClickEvent(System.Action clickEvent)
	{	
		_expelledBt.touchableObject.SetClickEvent(()=>{
			if(clickEvent != null)
			{
				clickEvent.Invoke();
			}
		});
	}
	
	
	
	/// <summary>
	/// Write-only. Assigning through this type sets the label text, clipped to a width of 200, and
	/// hides Object.name.
	/// </summary>
	public string name
	{
		set{
			_name.SetClipTextWithLimitWidth(value,200);
		}
	}
	
	public int level
	{
		set{
			// For example, 12 becomes "Lv 12".
			_level.text = "Lv " + value.ToString();
		}
	}
	
	
	public GloryView gloryView
	{
		get{
			if(_glory == null)
			{
				_glory = (Instantiate(PrefabGloryView) as GameObject).GetComponent<GloryView>();
				_glory.transform.parent = _wrapper.transform;
				_glory.transform.localPosition = new Vector3(20,-13,-1);
				_glory.transform.localScale = new Vector3(0.7f,0.7f,1);

				// Asks every component under the glory view to switch shader; objects without a
				// handler are ignored.
				_glory.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);

			}
			
			return _glory;
		}
	}
	
	public bool isOnline
	{set{
		_onlineTag.SetActive(value);
	}}
	
	
	public bool isBlank
	{
		set{
			_isBlank = value;
			_wrapper.SetActive(!_isBlank);
			
			if(_isBlank == true)
			{
				// Replaces any earlier click handler, so a blank row does nothing when tapped.
				touchableObject.SetClickEvent(()=>{
					
				});
			}
		}
		get{return _isBlank;}
	}
	
	
	/// <summary>
	/// The collapsed size; the open sizes add the detail height to this.
	/// </summary>
	public override Vector2 size {
		get {
			return new Vector2 (253, 77);
		}
	}
}

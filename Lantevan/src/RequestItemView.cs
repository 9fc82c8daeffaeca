/*
 * A friend request list item with a fixed 222 by 58 size that shows a name, an optional
 * background, accept and refuse buttons, and avatar, flag and glory views built on first read.
 * Callers supply the button actions through SetAcceptEvent and SetRefuseEvent. A press on either
 * button or on the avatar sets a shared pressed flag, and NotifyTouchUp forwards a release to all
 * three touchables only while that flag is set.
 */
using System;
using UnityEngine;

public class RequestItemView : UIContainerItem
{
	[SerializeField]
	private NativeTextSprite _name;
	
	[SerializeField]
	private GameObject PrefabAvatarView;
	private AvatarView _avatar;
	
	[SerializeField]
	private GameObject _bg;
	
	[SerializeField]
	private CommonButton _acceptBtn;
	
	[SerializeField]
	private CommonButton _refuseBtn;
	
	/// <summary>
	/// Set by a down and cleared by an up on any of the three touchables.
	/// </summary>
	private bool _isDown=false;
	
	[SerializeField]
	private GameObject PrefabGloryView;
	private GloryView _glory;
	
	[SerializeField]
	private GameObject PrefabFlagView;
	private FlagView _flagView;
	
	private void Awake()
	{
		_acceptBtn.delegateOnDown+=()=>{_isDown=true;};
		_acceptBtn.delegateOnUp+=()=>{_isDown=false;};
		_refuseBtn.delegateOnDown+=()=>{_isDown=true;};
		_refuseBtn.delegateOnUp+=()=>{_isDown=false;};
	}
	
	public void NotifyTouchUp(TouchWrapper w)
	{
		if(_isDown)
		{
			_acceptBtn.touchableObject.NotifyUp(w);
			_refuseBtn.touchableObject.NotifyUp(w);
			// Reads the backing field, so the avatar property must have been read before a pressed
			// release arrives here.
			_avatar.touchableObject.NotifyUp(w);
		}
	}

	public bool needBg{
		set{
			_bg.SetActive(value);
		}
	}

	public int friendID{get;set;}
	/// <summary>
	/// Built once on first read, parented to this item at 0.45 scale and clipped; later reads
	/// return the same instance.
	/// </summary>
	public FlagView flagView
	{
		get{
			if(_flagView==null)
			{
				_flagView=(Instantiate(PrefabFlagView) as GameObject).GetComponent<FlagView>();
				_flagView.transform.parent=transform;
				_flagView.transform.localScale=new Vector3(0.45f,0.45f,1.0f);
				_flagView.transform.localPosition=new Vector3(-11,-14,-1);
				
				_flagView.clip=true;
				_flagView.SetClip(true);
			}
			return _flagView;
		}
	}
	
	public string name{
		set{
			_name.SetClipTextWithLimitWidth(value,200.0f);
		}
	}
	
	/// <summary>
	/// Built once on first read; the added TouchableObject lets avatar presses set and clear the
	/// shared pressed flag, and the online bar starts in the offline state.
	/// </summary>
	public AvatarView avatar
	{
		get{
			if(_avatar==null)
			{
				_avatar=(Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
				_avatar.transform.parent=gameObject.transform;
				_avatar.transform.localScale=new Vector3(0.38f,0.38f,1.0f);
				_avatar.transform.localPosition=new Vector3(-76,-4,-2);
				_avatar.clip=true;
				
				_avatar.hasFrame=true;
				_avatar.gameObject.AddComponent<TouchableObject>();
				
				_avatar.touchableObject.SetDownEvent(()=>{
					_isDown=true;
				});
				
				_avatar.touchableObject.SetUpEvent(()=>{
					_isDown=false;
				});
				
				_avatar.showOnlineBar=true;
				_avatar.isOnline=false;
			}
			return _avatar;
		}
	}
	
	public void SetAcceptEvent(Action action)
	{
		_acceptBtn.touchableObject.SetClickEvent(action);
	}
	
	public void SetRefuseEvent(Action action)
	{
		_refuseBtn.touchableObject.SetClickEvent(action);
	}
	
	public GloryView gloryView
    {
        get
        {
			if(_glory == null)
			{
				_glory = ((GameObject)Instantiate(PrefabGloryView)).GetComponent<GloryView>();
				_glory.transform.parent = transform;
				_glory.transform.localPosition = new Vector3(-38,-14f,-1);
				_glory.transform.localScale = new Vector3(0.55f,0.55f,1f);
				// Sends ChangeShaderTo with this shader name to the glory object and its children;
				// DontRequireReceiver avoids an error where nothing handles it.
				_glory.BroadcastMessage("ChangeShaderTo","Lantevan2D/TransColorZGreater",SendMessageOptions.DontRequireReceiver);
			}
            return _glory;
        }
    }
	
	public override Vector2 size {
		get {
			return new Vector2(222.0f,58.0f);
		}
	}
}

/*
 * Displays the PVP race card: cost, reward icon, background, a press light and a lock bar. Touch
 * down and up toggle the light and _isDown. The lock state, the click and the lock-bar touches are
 * bound by the controlling script.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class MenuPVPEntryView : MonoBehaviour {
	
	[SerializeField]
	private	AwardView	_costView;

	[SerializeField]
	private Sprite				_rewardIcon;
	
	[SerializeField]
	private	TouchableObject	_touch;

	[SerializeField]
	private	Sprite	_imageBG;

	[SerializeField]
	private TextureRegion	_imageDollor;
	
	[SerializeField]
	private TextureRegion	_imageGold;
	
	[SerializeField]
	private TextureRegion	_imageBlackCoin;

	[SerializeField]
	private	GameObject		_selectedLight;
	
	[SerializeField]
	private	TouchableObject	_lockBar;

	/// <summary>
	/// True between a touch down and up on the card; NotifyTouchUp forwards a release only while
	/// this is set.
	/// </summary>
	private	bool	_isDown	= false;
	
	
	
	void	Awake()
	{
		_touch.SetDownEvent	(()=>
		                     {
			_selectedLight.SetActive(true);
			_isDown	= true;
		});
		_touch.SetUpEvent(()=>
		                  {
			_selectedLight.SetActive(false);
			_isDown	= false;
		});
	}
	
	public	TextureRegion	bgImage
	{
		set
		{
			_imageBG.SetImageRegion(value);
			_imageBG.ChangeShaderTo("Lantevan2D/TransColorZGreater");
		}
	}
	
	public	void	NotifyTouchUp(TouchWrapper w)
	{
		if(_isDown)
		{
			_touch.NotifyUp(w);
		}
	}

	public	void	SetLockMaskDownEvent(System.Action<TouchWrapper> action)
	{
		_lockBar.SetDownEvent(
			(TouchWrapper w)=>
		{
			if(action != null)
			{
				action(w);
			}
		});
	}

	public	void	SetLockMaskUpEvent(System.Action action)
	{
		_lockBar.SetUpEvent(()=>
		{
			if(action != null)
			{
				action();
			}
		});
	}

	public	bool	isLocked
	{
		set
		{
			_lockBar.gameObject.SetActive(value);
			if(value)
			{
				// Every child with a ChangeShaderTo method gets the grey shader while locked and
				// the normal one otherwise; children without the method are skipped.
				BroadcastMessage("ChangeShaderTo","DragRacing/GreyScaleZGreater",SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				BroadcastMessage("ChangeShaderTo","Lantevan2D/TransColorZGreater",SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public	void	SetCost(AwardType type,int cost)
	{
		_costView.awardType		= type;
		_costView.awardValue	= cost;
	}
	
	public AwardType	rewardType
	{
		set
		{
			// Starts as the dollar image, so any type not listed keeps that icon.
			TextureRegion tex	= _imageDollor;
			switch(value)
			{
			case AwardType.Dollor:
				tex = _imageDollor;
				break;
			case AwardType.Gold:
				tex = _imageGold;
				break;
			case AwardType.IllegalCoin:
				tex = _imageBlackCoin;
				break;
			}
			_rewardIcon.SetImageRegion(tex);
		}
	}
	
	public	void	SetRaceEvent(System.Action action)
	{
		_touch.SetClickEvent(()=>
		                     {
			if(action != null)
			{
				action();
			}
		});
	}
}

/*
 * Shows a pop-up row of event icons (notice, weekly reward, Facebook). The row scales in when
 * opened and closes when the mask behind it is touched, or when an icon that has an action is
 * clicked. The visibility setters add each icon to the grid layout or remove it, and stretch the
 * background bar to match, while the Set…ClickEvent methods bind caller actions to the icons.
 * ChangeState switches between Show and Hide using _isShow. The Facebook tip point is cleared once
 * a click has been stored in PlayerPrefs.
 */
using UnityEngine;
using XLayouts;

public class MenuEventIconView : MonoBehaviour {

	[SerializeField]
	private XGridLayout _layout;

	[SerializeField]
	private Sprite9 _bar;

	[SerializeField]
	private TouchableObject _facebookIcon;
	
	[SerializeField]
	private TouchableObject _noticeIcon;
	
	[SerializeField]
	private TouchableObject _weekIcon;
	
	[SerializeField]
	private TouchableObject _mask;

	public static string FacebookClickStr	= "FACEBOOK_CLICK";

	/// <summary>
	/// Reads with a default of 0, so this is false until the Facebook icon has been clicked once;
	/// because the flag lives in PlayerPrefs, it persists across launches.
	/// </summary>
	public static bool  hasFacebookClick
	{
		set
		{
			PlayerPrefs.SetInt(FacebookClickStr,1);
		}
		get
		{
			return	PlayerPrefs.GetInt(FacebookClickStr,0) == 1;
		}
	}

	private	bool	_isShow	= false;

	void	Awake()
	{
		_mask.SetDownEvent	(()=>
		{
			Hide();
			return	false;
		});
		_mask.SetClickEvent	(()=>
		{
			Hide();
		});

		_noticeIcon.SetDownEvent	(()=>
		{
		});
		_weekIcon.SetDownEvent	(()=>
		{
		});

		_facebookIcon.SetDownEvent(()=>
		                           {
		});

		TipPointView	view			= _facebookIcon.GetComponent<TipPointCreater>().pointView;
		// On later launches the tip point stays hidden once the click has been stored.
		view.isVisible	=	!hasFacebookClick;
	}

	public bool	isWeekRewardVisiable
	{
		set
		{
			SetVisiable(_weekIcon,value);
		}
	}

	public bool	isFacebookVisiable
	{
		set
		{
			SetVisiable(_facebookIcon,value);
		}
	}

	public bool isNoticeVisiable
	{
		set
		{
			SetVisiable(_noticeIcon,value);
		}
	}

	/// <summary>
	/// Keeps the icon's active state and its layout membership in step; the Contains checks make
	/// repeated calls with the same value leave the layout unchanged.
	/// </summary>
	private void	SetVisiable(TouchableObject s,bool isvisiable)
	{
		s.gameObject.SetActive(isvisiable);
		if(isvisiable)
		{
			if(!_layout.Contains(s.GetComponent<XItem>()))
			{
				_layout.AddItem(s.GetComponent<XItem>());
			}
		}
		else
		{
			if(_layout.Contains(s.GetComponent<XItem>()))
			{
				_layout.RemoveItem(s.GetComponent<XItem>());
			}
		}

		// The bar is stretched in proportion to the number of laid-out icons: 3 icons give an x
		// scale of 5.4, 1 icon gives 1.8 and 0 icons give 0.
		_bar.meshWrapper.ScaleFactor	= new Vector2(5.4f*_layout.count/3f,1f);

		_layout.Layout();
	}

	public void	SetNoticeClickEvent(System.Action action)
	{
		_noticeIcon.SetClickEvent(()=>
		                          {
			if(action != null)
			{
				action();
			}
		                          });
	}

	public void	SetWeekClickEvent(System.Action action)
	{
		_weekIcon.SetClickEvent(()=>
		                        {
			AudioController.PlayButtonClick();
			if(action != null)
			{
				action();
				// The pop-up closes only when an action was supplied; with a null action the click
				// just plays the sound.
				Hide();
			}
		                        });
	}

	public void	SetFacebookClickEvent(System.Action action)
	{
		_facebookIcon.SetClickEvent(()=>
		                            {
			hasFacebookClick		= true;
			TipPointView	view	= _facebookIcon.GetComponent<TipPointCreater>().pointView;
			view.isVisible			= false;
			AudioController.PlayButtonClick();
			if(action != null)
			{
				action();
				Hide();
			}
		                            });
	}

	public void	ChangeState()
	{
		if(_isShow)
		{
			Hide();
		}
		else
		{
			Show();
		}
	}

	private void	Show()
	{
		_isShow	= true;
		gameObject.SetActive(true);
		// Starts from zero scale so that iTween grows the pop-up to full size over half a second.
		transform.localScale	= new	Vector3(0,0,1);
		iTween.ScaleTo(gameObject,new Vector3(1,1,1),0.5f);
	}

	public void	Hide()
	{
		_isShow	= false;
		gameObject.SetActive(false);
		// Halts any scale tween still running from Show.
		iTween.Stop(gameObject);
	}
}

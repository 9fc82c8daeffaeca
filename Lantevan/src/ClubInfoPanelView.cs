/*
 * A dialog showing a club's logo, name, leader, member count, glory, required glory level,
 * verification flag and claim text, with a join button only for users without a club. The title
 * and glory badge are instantiated from prefabs in Awake. OnShow resets any running tweens, then
 * pops the panel from zero scale and fades the mask alpha from 0 to 0.7, both over 0.2 s. The
 * setters write straight to child widgets, so they only take effect after Awake.
 */
using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ClubInfoPanelView : IDialog
{
	[SerializeField]
	private TouchableObject _bg;
	
	[SerializeField]
	private ClubLogoView _clubLogo;
	
	[SerializeField]
	private NativeTextSprite _clubName;
	
	[SerializeField]
	private NativeTextSprite _clubLeaderName;
	
	[SerializeField]
	private NativeTextSprite _clubMember;
	
	[SerializeField]
	private NativeTextSprite _clubGlory;
	
	[SerializeField]
	private GameObject _conditionBar;
	
	[SerializeField]
	private GameObject PrefabGloryView;
	private GloryView _limitGloryView;
	
	[SerializeField]
	private NativeTextSprite _needToVerify;
	
	[SerializeField]
	private NativeTextSprite _clubClaim;
	
	[SerializeField]
	private CommonButton _closeBtn;
	
	[SerializeField]
	private RGBARectangle _mask;
	
	[SerializeField]
	private CommonButton _joinButton;
	
	[SerializeField]
	private GameObject PrefabDialogTitle;
	private DialogTitleView _dialogTitle;

    /// <summary>
    /// Created once, on first access in Awake, and parented at a fixed offset above the panel.
    /// </summary>
    private DialogTitleView dialogTitle
    {
        get
        {
            if (_dialogTitle == null)
            {
                _dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
                _dialogTitle.transform.parent = transform;
                _dialogTitle.transform.localPosition = new Vector3(0, 154.5f, -1);
            }
            return _dialogTitle;
        }
    }
		
	private void Awake()
	{
        //dialogTitle
        dialogTitle.SetTitle("DialogTitleClubInfo");
        // The title is scaled to fit within a width of 400.
        dialogTitle.scaleFit.limitWidth = 400;
        dialogTitle.scaleFit.defaultScale = 1;
        dialogTitle.scaleFit.Fit();
		_bg.SetDownEvent(delegate() { return true; });
		
		//limit glory
		_limitGloryView = (Instantiate(PrefabGloryView) as GameObject).GetComponent<GloryView>();
		// The required-level badge sits under the condition bar at 1.2 scale.
		_limitGloryView.transform.parent = _conditionBar.transform;
		_limitGloryView.transform.localPosition = new Vector3(2.5f, -19, 0);
		_limitGloryView.transform.localScale = new Vector3(1.2f, 1.2f, 1);
		
		_closeBtn.touchableObject.SetClickEvent(delegate()
		{
			Hide();
		});
	}
	
	public int clubLogoID
	{
		set
		{
			_clubLogo.clubLogoID = value;
		}
	}
	
	public string clubName
	{
		set
		{
			// Long names are clipped to a width of 200.
			_clubName.SetClipTextWithLimitWidth(value, 200);
		}
	}
	
	public string clubLeaderName
	{
		set
		{
			_clubLeaderName.SetClipTextWithLimitWidth(value, 200);
		}
	}
	
	public void SetClubMember(int number, int capacity)
	{
		// For example, 12 members of 30 display as "12/30".
		_clubMember.text = number + "/" + capacity;
	}
	
	public int clubGlory
	{
		set
		{
			_clubGlory.text = value.ToString();
		}
	}
	
	public ReputationLevel limitGloryLevel
	{
		set
		{
			_limitGloryView.reputationLevel = value;
		}
	}
	
	public bool needToVerify
	{
		set
		{
			if(value)
			{
				_needToVerify.gameObject.SetActive(true);
				
				// The " & " joins this label to the glory requirement shown before it.
				_needToVerify.text = " & " + StringConfig.GetString("LabelNeedToVerify");
			}
			else
			{
				_needToVerify.gameObject.SetActive(false);
			}
		}
	}
	
	public string clubClaim
	{
		set
		{
			_clubClaim.SetTextWithLimitWidth(value, 600);
		}
	}
	
	/// <summary>
	/// Called by name from the ValueTo tween in OnShow, with alpha rising from 0 to 0.7.
	/// </summary>
	private void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}
	
	public void SetJoinEvent(Action onJoin)
	{
		_joinButton.touchableObject.SetClickEvent(onJoin);
	}
	
	protected override void OnShow()
	{
		gameObject.SetActive(true);
		
		// Stopping earlier tweens lets a reopen during an animation restart cleanly from zero
		// scale.
		iTween.Stop(gameObject);
		
		Utils.SetLocalPosition(gameObject, new Vector2(0, 0));
		
		transform.localScale = new Vector3(0, 0, 1);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		
		iTween.ScaleTo(gameObject,  iTween.Hash(
			"scale", new Vector3(1, 1, 1),
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo
		));
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 0.7f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate"
		));
		
		// This is checked on every show, so the button tracks the user's current club state.
		_joinButton.gameObject.SetActive(!ClubData.myClub.hasClub);
	}
	
	protected override void OnHide()
	{
		// Stopping tweens before deactivating leaves none half-finished for the next show.
		iTween.Stop(gameObject);
		
		gameObject.SetActive(false);
	}
}

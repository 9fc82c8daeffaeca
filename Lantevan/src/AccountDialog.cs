/*
 * Builds a modal dialog listing social account links (Facebook, Google+, Game Center), each with a
 * description, an optional award badge and a login/logout/disabled button. Awake fills the fixed
 * texts and creates the title once. OnShow pops the panel in while fading a dark mask behind it.
 * Callers then push per-platform state through the award setters, the write-only status properties
 * and the click-event setters, in any order after Awake has run.
 */
using UnityEngine;
using System;
using System.Text;
using Lantevan.JallaBex.Protocol.Common;


public class AccountDialog : IDialog
{
    [SerializeField]
    GameObject _dialog;

    [SerializeField]
    RGBARectangle _mask;

    [SerializeField]
    CommonButton _closeButton;

    [SerializeField]
    RevelanceView _revelanceView;

    [SerializeField]
    NativeTextSprite _revelanceDes;

    [SerializeField]
    CommonButtonWithMask _facebookButton;

    [SerializeField]
    CommonButtonWithMask _googleplusButton;

    [SerializeField]
    CommonButtonWithMask _gamecenterButton;

    [SerializeField]
    AwardView _googlePlusAward;

    [SerializeField]
    NativeTextSprite _googlePlusDes;

    [SerializeField]
    AwardView _facebookAward;

    [SerializeField]
    NativeTextSprite _facebookDes;

    [SerializeField]
    AwardView _gameCenterAward;
    
    [SerializeField]
    NativeTextSprite _gameCenterDes;

    [SerializeField]
    NativeTextSprite _facebookButtonLabel;

    [SerializeField]
    NativeTextSprite _googlePlusButtonLabel;

    [SerializeField]
    NativeTextSprite _gameCenterButtonLabel;

    /// <summary>
    /// Created on first use by the dialogTitle property; read it through that property, not this
    /// field.
    /// </summary>
    DialogTitleView _dialogTitle;

    void Awake()
    {
        _googlePlusDes.SetTextWithLimitWidth(StringConfig.GetString("DateGoogleAccount"),400);
        _facebookDes.SetTextWithLimitWidth(StringConfig.GetString("DateFacebookAccount"),400);
        _gameCenterDes.SetTextWithLimitWidth(StringConfig.GetString("DateFacebookAccount"),400);

        _revelanceDes.SetTextWithLimitWidth(StringConfig.GetString("DateLinkDes"),400);

        // Registers a down handler on the mask that always returns true.
        _mask.touchableObject.SetDownEvent(() =>{return true;});

        // This is the first access to dialogTitle, so the title view is loaded and parented here,
        // before any show.
        dialogTitle.SetTitle("DateGameAccount",true);

        // Caps the title at 300 units wide with a default scale of 0.8, then refits it to the new
        // limits.
        dialogTitle.scaleFit.limitWidth = 300;
        dialogTitle.scaleFit.defaultScale = 0.8f;
        dialogTitle.scaleFit.Fit();

        // Hides the whole Game Center row through the button's parent, so its setters still run
        // but nothing of that row is visible.
        _gamecenterButton.transform.parent.gameObject.SetActive(false);
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);

        // Stops any running tween on the panel first, so showing again mid-animation restarts
        // cleanly from scale zero.
        iTween.Stop(_dialog);
        _dialog.transform.localScale = new Vector3(0,0,1);
        _mask.meshWrapper.Color = new Color(0,0,0,0);

        // Scales the panel from 0 to 1 over 0.2 seconds; z stays 1 so only x and y animate.
        iTween.ScaleTo(_dialog,
                       iTween.Hash("scale", new Vector3(1, 1, 1),
                                   "time", 0.2f,
                                   "easetype", iTween.EaseType.easeOutExpo));

        // Tweens a float from 0 to 0.86 over the same 0.2 seconds, and iTween passes each value to
        // OnMaskUpdate, giving a mask that ends at 86% opaque black.
        iTween.ValueTo(gameObject, 
                       iTween.Hash("from", 0,
                                  "to", 0.86f,
                                  "time", 0.2f,
                                  "onupdate", "OnMaskUpdate"));
    }

    /// <summary>
    /// Called by name from the "onupdate" entry in OnShow, so renaming it breaks the mask fade
    /// without a compile error.
    /// </summary>
    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0,0,0,alpha);
    }

    protected override void OnHide()
    {
        gameObject.SetActive(false);
    }

    protected override void OnDisable()
    {
        base.OnDisable();

    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    /// <summary>
    /// Lazily loads the title view, parents it under the panel so it scales with the pop-in, and
    /// places it at local y 164.1 and z -1, in front of the panel.
    /// </summary>
    DialogTitleView dialogTitle{
        get{
            if( _dialogTitle == null)
            {
                _dialogTitle = DialogTitleView.Load();
                _dialogTitle.transform.parent = _dialog.transform;
                _dialogTitle.transform.localScale = new Vector3(0.8f,0.8f,1);
                _dialogTitle.transform.localPosition = new Vector3(0,164.1f,-1);
            }

            return _dialogTitle;
        }
    }

    /// <summary>
    /// Any awardValue above zero shows the badge and raises the description to y 15 to make room
    /// for it. Zero or a negative value hides the badge and centers the text at y 0. For example,
    /// 50 gives a visible badge at y 15, while 0 gives a hidden badge at y 0.
    /// </summary>
    public void SetGooglePlusAward(AwardType awardType,int awardValue)
    {
        _googlePlusAward.awardType = awardType;
        _googlePlusAward.awardValue = awardValue;
        _googlePlusAward.gameObject.SetActive(awardValue > 0);


        if( awardValue > 0)
        {
            _googlePlusDes.transform.localPosition = new Vector3(-21,15,-1);
        }
        else
        {
            _googlePlusDes.transform.localPosition = new Vector3(-21,0,-1);
        }
    }

    /// <summary>
    /// Same layout rule as SetGooglePlusAward, applied to the Game Center row.
    /// </summary>
    public void SetGameCenterAward( AwardType awardType,int awardValue){
        _gameCenterAward.awardType = awardType;
        _gameCenterAward.awardValue = awardValue;
        _gameCenterAward.gameObject.SetActive( awardValue > 0);

        if( awardValue > 0 )
        {
            _gameCenterDes.transform.localPosition = new Vector3(-21,15,-1);
        }
        else
        {
            _gameCenterDes.transform.localPosition = new Vector3(-21,0,-1);
        }
    }

    /// <summary>
    /// Same layout rule as SetGooglePlusAward, applied to the Facebook row.
    /// </summary>
    public void SetFacebookAward(AwardType awardType,int awardValue)
    {
        _facebookAward.awardType = awardType;
        _facebookAward.awardValue = awardValue;
        _facebookAward.gameObject.SetActive(awardValue > 0);

        if( awardValue > 0)
        {
            _facebookDes.transform.localPosition = new Vector3(-21,15,-1);
        }
        else
        {
            _facebookDes.transform.localPosition = new Vector3(-21,0,-1);
        }
    }

    /// <summary>
    /// Binding shows the login label, UnBinding shows the logout label, and Disable shows the
    /// disabled label and turns the button off.
    /// </summary>
    public enum ButtonStatus
    {
        Binding,
        UnBinding,
        Disable,
    }
    /// <summary>
    /// Write-only, with no stored state: each set rewrites the label through facebookButtonLabel,
    /// which also refits it, and sets whether the button is enabled.
    /// </summary>
    public ButtonStatus facebookBtnStatus
    {
        set
        {
            switch(value)
            {
                case ButtonStatus.Binding:
                    facebookButtonLabel = StringConfig.GetString("SettingLogin");
                    _facebookButton.buttonEnabled = true;
                    break;
                case ButtonStatus.UnBinding:
                    facebookButtonLabel = StringConfig.GetString("SettingLogout");
                    _facebookButton.buttonEnabled = true;
                    break;
                case ButtonStatus.Disable:
                    facebookButtonLabel = StringConfig.GetString("SettingDisable");
                    _facebookButton.buttonEnabled = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Same mapping as facebookBtnStatus, applied to the Google+ button.
    /// </summary>
    public ButtonStatus googlePlusBtnStatus
    {
        set
        {
            switch(value)
            {
                case ButtonStatus.Binding:
                    googlePlusButtonLabel = StringConfig.GetString("SettingLogin");
        
                    _googleplusButton.buttonEnabled = true;
                    break;
                case ButtonStatus.UnBinding:
                    googlePlusButtonLabel = StringConfig.GetString("SettingLogout");
        
                    _googleplusButton.buttonEnabled = true;
                    break;
                case ButtonStatus.Disable:
                    googlePlusButtonLabel = StringConfig.GetString("SettingDisable");
        
                    _googleplusButton.buttonEnabled = false;

                    break;
            }
        }
    }

    /// <summary>
    /// Same mapping as facebookBtnStatus, applied to the Game Center button.
    /// </summary>
    public ButtonStatus gameCenterBtnStatus
    {
        set
        {
            switch( value )
            {
                case ButtonStatus.Binding:
                        gameCenterButtonLabel =StringConfig.GetString("SettingLogin");

                        _gamecenterButton.buttonEnabled = true;
                        break;
                 case ButtonStatus.UnBinding:
                        gameCenterButtonLabel = StringConfig.GetString("SettingLogout");
                        
                        _gamecenterButton.buttonEnabled = true;
                        break;
                case ButtonStatus.Disable:
                        gameCenterButtonLabel = StringConfig.GetString("SettingDisable");
                         _gamecenterButton.buttonEnabled = false;
                         break;
            }
        }
    }

    /// <summary>
    /// Each click-event setter passes its action to SetClickEvent on that button's touchable
    /// object.
    /// </summary>
    public void SetCloseButton(Action onAction)
    {
        _closeButton.touchableObject.SetClickEvent(onAction);
    }

    public void SetFBEvent(Action onAction)
    {
        _facebookButton.touchableObject.SetClickEvent(onAction);
    }

    public void SetGooglePlusEvent(Action onAction)
    {
        _googleplusButton.touchableObject.SetClickEvent(onAction);
    }

    public void SetGameCenterEvent( Action action)
    {
         _gamecenterButton.touchableObject.SetClickEvent(action);
    }

    /// <summary>
    /// Refits the text after every change, so the label object must carry a TextScaleFit component
    /// or the call to Fit fails on a null reference.
    /// </summary>
    public string facebookButtonLabel
    {
        set
        {
            _facebookButtonLabel.text = value;
            _facebookButtonLabel.GetComponent<TextScaleFit>().Fit();
        }
    }

    public string googlePlusButtonLabel
    {
        set
        {
            _googlePlusButtonLabel.text = value;
            _googlePlusButtonLabel.GetComponent<TextScaleFit>().Fit();
        }
    }
    public string gameCenterButtonLabel
    {
        set
        {
            _gameCenterButtonLabel.text = value;
            _gameCenterButtonLabel.GetComponent<TextScaleFit>().Fit();
        }
    }
}

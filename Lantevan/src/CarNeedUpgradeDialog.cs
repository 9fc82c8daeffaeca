/*
 * Shows a modal prompt naming one car part, its level as up to five stars and a localized tip,
 * with OK and No buttons. A caller fills a NeedUpgradeDialogSetting and passes it to Setup, which
 * wires both buttons and the back key and pushes the part, level and tip into write-only
 * properties that update the widgets. Showing fades the mask in and slides the character and panel
 * in from the right. Hiding stops the panel's tween and deactivates the object, and every exit
 * path runs its callback, if any, before Hide.
 */
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class CarNeedUpgradeDialog : IDialog
{
    [SerializeField]
    private CommonButtonWithMask _okButton;
    [SerializeField]
    private CommonButtonWithMask _noButton;
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject _dialog;
    [SerializeField]
    private NativeTextSprite _description;
    [SerializeField]
    private  NativeTextSprite _assemblyName;
    [SerializeField]
    private Sprite _icon;
    [SerializeField]
    private GameObject[] _stars;
    [SerializeField]
    private TextureRegion _bodyImage;
    [SerializeField]
    private TextureRegion _engineImage;
    [SerializeField]
    private TextureRegion _gearboxImage;
    [SerializeField]
    private TextureRegion _intakeImage;
    [SerializeField]
    private TextureRegion _nitrousImage;
    [SerializeField]
    private TextureRegion _tireImage;
    [SerializeField]
    private TextureRegion _turboImage;
    [SerializeField]
    private Sprite _npc;
    private DialogTitleView _dialogTitle;
    /// <summary>
    /// Created on the first read and reused after that. It is parented under the panel at a fixed
    /// local offset so it moves with the panel, and Awake reads it first, so it exists before
    /// Setup.
    /// </summary>
    private DialogTitleView dialogTitle
    {
        get
        {
            if (_dialogTitle == null)
            {
                _dialogTitle = DialogTitleView.Load();
                _dialogTitle.transform.parent = _dialog.transform;
                _dialogTitle.transform.localScale = new Vector3(1, 1, 1);
                _dialogTitle.transform.localPosition = new Vector3(0, 97, -2);
            }
            return _dialogTitle;
        }
    }

    private void Awake()
    {
        // The mask's down handler returns true for every press, and no click handler is set on the
        // mask here.
        _mask.touchableObject.SetDownEvent(() => true);
        dialogTitle.SetTitle("TipsUpgradeGoTitle");
        dialogTitle.scaleFit.limitWidth = 400;
        dialogTitle.scaleFit.defaultScale = 0.75f;
        dialogTitle.scaleFit.Fit();

    }

    private string tipsString
    {
        set
        {
            // The assigned value is a string key: it is looked up through StringConfig and shown
            // with a width limit of 500.
            _description.SetTextWithLimitWidth(StringConfig.GetString(value),500);
        }
    }


    private CarAssembly assembly
    {
        set
        {
            // Each listed part sets the icon region and a localized name. A value with no case
            // leaves both as the previous Setup left them.
            switch (value)
            {
                    case CarAssembly.Body:

                     _icon.SetImageRegion(_bodyImage);
                    _assemblyName.text = StringConfig.GetString("LabelBody");
                    break;
                    case CarAssembly.Engine:

                    _icon.SetImageRegion(_engineImage);
                    _assemblyName.text = StringConfig.GetString("LabelEngine");
                    break;
                    case CarAssembly.GearBox:
                   _icon.SetImageRegion(_gearboxImage);
                    _assemblyName.text = StringConfig.GetString("LabelGearbox");
                    break;
                    case CarAssembly.Intake:
                    _icon.SetImageRegion(_intakeImage);
                    _assemblyName.text = StringConfig.GetString("LabelExhaust");
                    break;
                    case CarAssembly.Nitro:
                    _icon.SetImageRegion(_nitrousImage);
                    _assemblyName.text = StringConfig.GetString("LabelNitrous");
                    break;
                    case CarAssembly.Tires:

                    _icon.SetImageRegion(_tireImage);
                    _assemblyName.text = StringConfig.GetString("LabelTires");
                    break;
                    case CarAssembly.Turbo:
                    _icon.SetImageRegion(_turboImage);
                    _assemblyName.text = StringConfig.GetString("LabelTurbo");
                    break;
            }
        }
    }

    private int assemblyLevel
    {
        set
        {
            // An out-of-range level is only logged and the loop still runs, so 7 lights all five
            // stars and -1 lights none. With 3, stars 0 to 2 are active and 3 to 4 are hidden. The
            // array must hold at least five entries.
            if (value < 0 || value > 5)
            {
                Debug.LogError("Bound Exceed");
            }
            for (var i = 0; i < 5; i++)
            {
                _stars[i].SetActive(i < value);
            }
        }
    }

    private void SetOkEvent(Action onOK)
    {
        // The callback runs before Hide, so it fires while the dialog is still active. A null
        // callback only hides.
        _okButton.touchableObject.SetClickEvent(() =>
            {

                if (onOK != null)
                {
                    onOK();
                }

                Hide();
            });
    }

    private void SetNoEvent(Action onNo)
    {
        _noButton.touchableObject.SetClickEvent(() =>
            {
                if (onNo != null)
                {
                    onNo();
                }
                Hide();
            });
    }

    /// <summary>
    /// OK and No capture their callbacks at this call. The back-key handler instead reads
    /// setting.onNo when it is pressed, so changing that field later affects only the back key.
    /// </summary>
    public void Setup(NeedUpgradeDialogSetting setting)
    {
        SetOkEvent(setting.onOK);
        SetNoEvent(setting.onNo);
        assembly = setting.assembly;
        assemblyLevel = setting.level;
        tipsString = setting.des;
        // The back key behaves like the No button: onNo runs if set, then the dialog hides.
        SetKeyBack(() =>
            {
                if (setting.onNo != null)
                {
                    setting.onNo();
                }
                Hide();
            });

    }




    protected override void OnShow()
    {
        gameObject.SetActive(true);

        // Stops any running panel tween and resets mask alpha and start positions, so repeated
        // shows begin from the same state.
        iTween.Stop(_dialog.gameObject);
        _mask.meshWrapper.Color = new Color(0f,0f,0f,0f);

        _npc.transform.localPosition = new Vector3(-660,205,-1);
         _dialog.transform.localPosition = new Vector3(685f, 255, 0);

        // iTween calls the named onupdate method with each interpolated value. The mask goes from
        // transparent to 0.86 alpha in 0.2 s, faster than the 0.5 s slides of the character (x
        // from -660 to -260) and the panel (x from 685 to 85).
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.86f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
        iTween.MoveTo(_npc.gameObject, iTween.Hash("position", new Vector3(-260, 205, -1), "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(_dialog, iTween.Hash("position", new Vector3(85, 255, 0), "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
    }


    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0f,0f,0f,alpha);
    }


    protected override void OnHide()
    {
        // Stops the panel tween started in OnShow, then deactivates the dialog object.
        iTween.Stop(_dialog.gameObject);
        gameObject.SetActive(false);

    }
}


/// <summary>
/// Plain data for Setup. Either callback may be null, level is the number of lit stars, and des is
/// a StringConfig key.
/// </summary>
public class NeedUpgradeDialogSetting
{
    public Action onOK;
    public Action onNo;
    public CarAssembly assembly;
    public int level;
    public string des;
}

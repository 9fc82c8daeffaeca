/*
 * Shows a purchase popup for one 3v3 race tool: its picture, name, description, a countdown and up
 * to three buy offers, each a duration and a price. ShowDialog is the entry point: it loads the
 * dialog, fills it from Race3v3Data and Race3v3Util, wires each visible button to
 * Race3v3Util.BuyTool and then calls Show. When a purchase completes, the dialog hides and runs
 * the caller's callback. OnShow and OnHide animate the panel and mask, and hiding raises
 * Race3v3Event.NotifyCloseBuyToolDialog.
 */
using System;
using System.Linq;
using Lantevan.Jallabex;
using Lantevan.Jallabex.Protocol.RaceVs3;
using XLayouts;
using UnityEngine;

public class Race3v3BuyToolDialog : IDialog
{
    [SerializeField] RGBARectangle      _mask;
    [SerializeField] XPortraitLinearLayout _layout;
    [SerializeField] GameObject         _dialog;
    /// <summary>
    /// Indexed by the integer value of Race3v3ToolsType, like _descriptions and _toolNames, so all
    /// three must stay in the same order and the type must fall in 0..6.
    /// </summary>
    [SerializeField] TextureRegion[]    _tex = new TextureRegion[7];

    [SerializeField] CommonButtonWithMask _buyButtonFirst;
    /// <summary>
    /// One entry per buy button, so SetInfo can fill at most three offers.
    /// </summary>
    [SerializeField] NativeTextSprite[] _buyTimeText = new NativeTextSprite[3];
    [SerializeField] NativeTextSprite[] _buyPriceText = new NativeTextSprite[3];

    [SerializeField] CommonButtonWithMask _buyButtonSecond;
    [SerializeField] CommonButtonWithMask _buyButtonThrid;
    [SerializeField] TouchableObject    _closeBt;
    [SerializeField] Sprite             _selectToolImage;
    [SerializeField] NativeTextSprite   _toolName;
    [SerializeField] NativeTextSprite   _description;
    [SerializeField] CommonTimeView     _timeView;
    
    DialogTitleView _dialogTitle;

    private string[] _descriptions = new string[]
    {
        StringConfig.GetString("3V3DoubleMedalsDes"),
        StringConfig.GetString("PropsEnginePerformence"),
        StringConfig.GetString("PropsNitrousPower"),
        StringConfig.GetString("PropsNitrousCount"),
        StringConfig.GetString("PropsGrip"),
        StringConfig.GetString("PropsEnginePower"),
        StringConfig.GetString("3V3ItemShieldDes"),
    };

    private string[] _toolNames = new string[]
    {
        StringConfig.GetString("3V3DoubleMedals"),
        StringConfig.GetString("PropsEnginePerformence2"),
        StringConfig.GetString("PropsNitrousPower2"),
        StringConfig.GetString("PropsNitrousCount2"),
        StringConfig.GetString("PropsGrip2"),
        StringConfig.GetString("PropsEnginePower2"),
        StringConfig.GetString("3V3ItemShield"),
    };

    /// <summary>
    /// Creates the title once, on first access, and parents it to _dialog so it scales with the
    /// panel during the open animation.
    /// </summary>
    DialogTitleView dialogTitle
    {
        get
        {
            if(_dialogTitle == null)
            {
                _dialogTitle = DialogTitleView.Load();
                _dialogTitle.transform.parent = _dialog.transform;
                _dialogTitle.transform.localPosition = new Vector3(0, 110, -2);
            }
            return _dialogTitle;
        }
    }

	private void Awake ()
    {
        dialogTitle.SetTitle("3V3Items", true);
        dialogTitle.isGolden = false;
        dialogTitle.scaleFit.limitWidth = 300;
        dialogTitle.scaleFit.defaultScale = 0.7f;
        dialogTitle.scaleFit.Fit();

        _closeBt.SetClickEvent(() => { Hide(); });

        // Sets the countdown's text format once; leftTime and OnShow only restart the count.
        _timeView.SetTimeFormat(_timeView.GetTimeFormat2, string.Empty);
    }

    public TimeSpan leftTime
    {
        set
        {
            _timeView.StartTimeCount(value, () => { });
        }
    }

    /// <summary>
    /// Fills one text pair per entry of priceList, so timeList must be at least as long as
    /// priceList, and neither may have more than three entries.
    /// </summary>
    public void SetInfo(Race3v3ToolsType type, int[] priceList, float[] timeList)
    {
        _selectToolImage.SetImageRegion(_tex[(int)type]);
        _toolName.text = _toolNames[(int)type];
        _toolName.GetComponent<TextScaleFit>().Fit();
         _description.SetTextWithLimitWidth(_descriptions[(int)type], 320); 

        for (int i = 0; i < priceList.Length; i++)
        {
            _buyTimeText[i].text = timeList[i] + "h";
            _buyPriceText[i].text = priceList[i] + "";
        }
    }

    /// <summary>
    /// A value of 0 or less hides all buttons; 2 shows the first two. Values above 3 act like 3.
    /// The layout is cleared and rebuilt so hidden buttons take no space.
    /// </summary>
    public int buyItemCount
    {
        set
        {
            _buyButtonFirst.gameObject.SetActive(value >= 1);
            _buyButtonSecond.gameObject.SetActive(value >= 2);
            _buyButtonThrid.gameObject.SetActive(value >= 3);
            _layout.Clear();
            if (value >= 1)
            {
                _layout.AddItem(_buyButtonFirst.GetComponent<XItem>());
            }

            if (value >= 2)
            {
                _layout.AddItem(_buyButtonSecond.GetComponent<XItem>());
            }

            if (value >= 3)
            {
                _layout.AddItem(_buyButtonThrid.GetComponent<XItem>());
            }
            _layout.Layout();
        }
    }

    /// <summary>
    /// Index is 1-based: 1, 2 and 3 pick a button, and any other value falls back to the first
    /// button.
    /// </summary>
    public void SetBuyEvent(int index, Action action)
    {
        CommonButtonWithMask button = _buyButtonFirst;
        switch (index)
        {
            case 1: button = _buyButtonFirst; break;
            case 2: button = _buyButtonSecond; break;
            case 3: button = _buyButtonThrid; break;
        }

        button.touchableObject.SetClickEvent(() => 
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public static void ShowDialog(Race3v3ToolsType type, Action onBuyOk)
    {
        var dialog = DialogManager.LoadDialog<Race3v3BuyToolDialog>();
        Vs3ToolType v3type = Race3v3Data.GetRace3v3Type(type);

        // Remaining time is the tool's target time minus the current local time. If the target is
        // already past, the span is negative.
        dialog.leftTime = Race3v3Data.baseInfo.myInfo.GetToolTargetTime(v3type) - DateTime.Now;
        dialog.SetInfo(type, Race3v3Util.GetToolShopPriceList(v3type), Race3v3Util.GetToolShopTimeList(v3type));

        int count = Race3v3Util.GetToolShopToolCount(v3type);

        dialog.buyItemCount = count;
        // Buttons are numbered from 1, but shop entries are read from 0. For example, button 2
        // buys entry 1.
        for (int i = 1; i <= count; i++)
        {
            Vs3ToolInfo info = Race3v3Util.GetToolShopToolInfo(v3type, i - 1);
            dialog.SetBuyEvent(i, () =>
            {
                void DoBuy()
                {
                    dialog.Hide();
                    if (onBuyOk != null)
                    {
                        onBuyOk();
                    }
                }

                // DoBuy runs only as the completion callback of BuyTool, so the dialog stays open
                // until that call reports back.
                Race3v3Util.BuyTool(info.ToolId, info.GoldPrice, DoBuy);
            });
        }
        dialog.Show();
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);

        // Grows the panel from zero to full scale over 0.2 s while the mask fades in to 0.89
        // alpha.
        iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // iTween calls OnMaskUpdate by its name as a string, so renaming that method stops the
        // fade.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.89f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
        _timeView.ReStartTimeCount();
    }

    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

	protected override void OnHide ()
    {
        iTween.Stop(_dialog);
        gameObject.SetActive(false);
        // Raised on every hide, whether it comes from the close button or a completed purchase.
        Race3v3Event.NotifyCloseBuyToolDialog();
    }
}

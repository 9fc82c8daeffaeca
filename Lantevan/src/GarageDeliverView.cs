/*
 * Drives a slide-in panel that shows a delivery countdown, a gold instant-deliver button, and at
 * most one of two extra buttons: club help or a video-ad speed-up. Show chooses the extra button
 * from the deliver's flags, ad availability and club unlock, then sets the panel's height and Y
 * offset. It slides the panel in if it was hidden or sliding out, restarts the timer and wires the
 * cost. Hide slides the panel out, and DisableTimeCounter deactivates it when the tween completes,
 * while _isTimeCounterOnHiding marks that window. The help and video click handlers swap between
 * the two extra buttons after a favour request or an approved ad.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class GarageDeliverView : MonoBehaviour
{
    public GameObject PrefabTimeCounter;
    [SerializeField] private Transform _panelAnchor;
    [SerializeField] private CommonButton _helpButton;

    [SerializeField] private CommonButton _deliverButton;
    [SerializeField] private CommonButtonWithMask _videoButton;

    private ShortTimeCountView _timeCounterView;

    /// <summary>
    /// True from Hide until DisableTimeCounter runs or Show interrupts, so Show treats a
    /// still-active but leaving panel as hidden and repeated Hide calls do nothing.
    /// </summary>
    private bool _isTimeCounterOnHiding;

    /// <summary>
    /// Lazily builds the counter from PrefabTimeCounter on first access, or again if the cached
    /// object was destroyed (Unity's overloaded null), and reuses it afterwards.
    /// </summary>
    public ShortTimeCountView timeCounterView
    {
        get
        {
            if (_timeCounterView == null)
            {
                _timeCounterView =
                    (Instantiate(PrefabTimeCounter) as GameObject).GetComponent<ShortTimeCountView>();
                // Parent is set before local position and scale, so both are relative to this
                // view.
                _timeCounterView.transform.parent = transform;
                _timeCounterView.transform.localPosition = new Vector3(0, 22, 0.5f);
                _timeCounterView.transform.localScale = new Vector3(1.045f, 1.045f, 1f);
            }
            return _timeCounterView;
        }
    }

    /// <summary>
    /// Static, so every instance shares it: 0 when an extra button is visible, -24 when neither is,
    /// reset to 0 in Awake.
    /// </summary>
    public static float deliverButtonDeltaY = 0;

    void Awake()
    {
        // Going through the setter also sizes the panel and sets its Y, so the hidden panel starts
        // laid out for the club's unlock state.
        isHelpVisible = ClubData.isUnlocked;
        deliverButtonDeltaY = 0;

        gameObject.SetActive(false);
        // Only acts when the club is unlocked; after the favour callback it looks up the current
        // car's deliver and either swaps to the video button or collapses the panel.
        _helpButton.touchableObject.SetClickEvent(() =>
        {
            if (ClubData.isUnlocked)
            {
                ClubFavorController.WantFavor(() =>
                {
                    var deliver = UpgradeController.FindDeliver(GarageController.myCar.uuid,
                        GarageController.currentAssembly);
                    if (ADController.isVideoAdAvaliable && deliver.canVideoSpeedUp)
                    {
                        SendFavour2VideoButton();
                    }
                    else
                    {
                        HideHelp();
                    }
                });
            }
        });
        
        // OK registers the approval callback before DisplayVideoAd, so the callback is in place
        // before the ad is shown.
        _videoButton.touchableObject.SetClickEvent(() =>
        {
            var build = UpgradeController.FindDeliver(GarageController.myCar.uuid,
                GarageController.currentAssembly);
            var setting = new MessageDialogSetting();
            setting.message = string.Format(StringConfig.GetString("VideoReduceDes"),build.FormatVideoSpeedUpTime);
            setting.onOK = delegate
            {
                ADController.onVideoApproved = () =>
                {
                    UpgradeController.SendVideoSpeedUp(build);
                    // Example: favour already sent, so the video button is hidden and the panel
                    // shrinks; favour not sent and club unlocked, so the help button takes its
                    // place with no resize.
                    if (build.isSendFavor || !ClubData.isUnlocked)
                    {
                        HideVideButton();
                    }
                    else
                    {
                        VideoButton2SendFavour();
                    }
                };
                ADController.DisplayVideoAd();
            };
            var messageDialog = DialogManager.LoadDialog<MessageDialog>();
            messageDialog.Setup(setting);
            messageDialog.Show();
        });
    }

    /// <summary>
    /// Both visibility setters snap the panel's Y scale with no tween, so the flag set last decides
    /// the height, while posY reads both flags.
    /// </summary>
    public bool isHelpVisible
    {
        set
        {
            _helpButton.gameObject.SetActive(value);
            _panelAnchor.transform.localScale = new Vector3(1f, value ? 1.4f : 1f, 1f);
            transform.localPosition = new Vector3(transform.localPosition.x, posY, transform.localPosition.z);
        }
        get { return _helpButton.gameObject.activeSelf; }
    }

    public bool isVideoVisible
    {
        set
        {
            _videoButton.gameObject.SetActive(value);
            _panelAnchor.transform.localScale = new Vector3(1f, value ? 1.4f : 1f, 1f);
            transform.localPosition = new Vector3(transform.localPosition.x, posY, transform.localPosition.z);
        }
        get { return _videoButton.gameObject.activeSelf; }
    }

    /// <summary>
    /// Grows in 0.1 s and shrinks in 0.2 s; posY is read after the caller toggled a button, so the
    /// target Y reflects the new state.
    /// </summary>
    private void ScalePanelUp()
    {
        iTween.ScaleTo(_panelAnchor.gameObject, iTween.Hash(
            "scale", new Vector3(1, 1.4f, 1f),
            "time", 0.1f,
            "islocal", true
            ));

        iTween.MoveTo(gameObject, iTween.Hash(
            "position", new Vector3(transform.localPosition.x, posY, transform.localPosition.z),
            "time", 0.1f,
            "islocal", true
            ));
    }

    private void ScalePanelDown()
    {
        iTween.ScaleTo(_panelAnchor.gameObject, iTween.Hash(
            "scale", new Vector3(1, 1, 1),
            "time", 0.2f,
            "islocal", true
            ));

        iTween.MoveTo(gameObject, iTween.Hash(
            "position", new Vector3(transform.localPosition.x, posY, transform.localPosition.z),
            "time", 0.2f,
            "islocal", true
            ));
    }

    public void ShowHelp()
    {
        _helpButton.gameObject.SetActive(true);
        ScalePanelUp();
    }

    public void HideHelp()
    {
        _helpButton.gameObject.SetActive(false);
        ScalePanelDown();
    }

    public void ShowVideoButton()
    {
        _videoButton.gameObject.SetActive(true);
        ScalePanelUp();
    }

    public void HideVideButton()
    {
        _videoButton.gameObject.SetActive(false);
        ScalePanelDown();
    }

    /// <summary>
    /// Swaps the two buttons without tweening; the panel keeps its tall size because one extra
    /// button stays visible.
    /// </summary>
    private void VideoButton2SendFavour()
    {
        _videoButton.gameObject.SetActive(false);
        _helpButton.gameObject.SetActive(true);
    }

    private void SendFavour2VideoButton()
    {
        _videoButton.gameObject.SetActive(true);
        _helpButton.gameObject.SetActive(false);
    }

    float posY
    {
        // Example: either extra button active gives Y 14, neither gives -10.
        get { return isHelpVisible || isVideoVisible ? 14 : -10; }
    }


    public void Show(UpgradeController.Deliver deliver)
    {
        // The video offer takes priority; if no ad is available, the else branch shows help only
        // when the favour is unsent and the club is unlocked.
        if (deliver.canVideoSpeedUp && ADController.isVideoAdAvaliable)
        {
            isHelpVisible = false;
            isVideoVisible = true;
        }
        else
        {
            isVideoVisible = false;
            isHelpVisible = !deliver.isSendFavor && ClubData.isUnlocked;
        }

        if (isHelpVisible || isVideoVisible)
        {
            deliverButtonDeltaY = 0;
        }
        else
        {
            deliverButtonDeltaY = -24;
        }

        //do not update show if new timer deliver and old one is hiding at current
        if (!gameObject.activeSelf || _isTimeCounterOnHiding)
        {
            // Runs when the panel is hidden or sliding out; stopping the slide-out tween below
            // keeps its DisableTimeCounter callback from firing after this Show.
            gameObject.SetActive(true);
            transform.localPosition = new Vector3(transform.localPosition.x, posY, transform.localPosition.z);
            _isTimeCounterOnHiding = false;
            // Re-enables the deliver button that Hide made untouchable.
            _deliverButton.touchableObject.isTouchAble = true;

            //If the view is a new part，move in animation running
            iTween.Stop(gameObject);
            // Slides to x 325 after a 0.3 s delay; an already-visible panel skips this and only
            // refreshes the timer and cost.
            iTween.MoveTo(gameObject,
                iTween.Hash("position", new Vector3(325, posY, -1), "islocal", true, "time", 0.3f, "delay",
                    0.3f, "easeType", iTween.EaseType.easeOutCubic));
        }

        // The countdown restarts on every Show, even when the panel is already visible.
        timeCounterView.StartTimeCount(deliver.restTime, null);

        _deliverButton.GetComponent<DeliverButtonView>().purchaseType = PurchaseType.Gold;
        _deliverButton.GetComponent<DeliverButtonView>().costValue = deliver.instantDeliverCost;
        // The lambda captures this deliver, so the button reads its cost when asked rather than
        // keeping only the copy set above.
        _deliverButton.GetComponent<DeliverButtonView>().onGetCurrentCost = () => deliver.instantDeliverCost;
    }

    public void Hide()
    {
        // Already hidden or leaving, so nothing to do.
        if (!gameObject.activeSelf || _isTimeCounterOnHiding)
        {
            return;
        }

        _isTimeCounterOnHiding = true;
        // Blocks purchases during the slide-out.
        _deliverButton.touchableObject.isTouchAble = false;

        //If the view is a new part，move out animation running
        iTween.Stop(gameObject);
        // iTween invokes DisableTimeCounter by name on this object, so renaming that method breaks
        // the hide.
        iTween.MoveTo(gameObject,
            iTween.Hash("position", new Vector3(525, posY, -1), "islocal", true, "time", 0.3f, "oncompletetarget",
                gameObject, "oncomplete", "DisableTimeCounter", "easetype", iTween.EaseType.easeInCubic));
    }

    void DisableTimeCounter()
    {
        gameObject.SetActive(false);
        _isTimeCounterOnHiding = false;
    }
}

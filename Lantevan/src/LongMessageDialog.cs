/*
 * A general message dialog with rich-text content and either a single OK button or an OK/No pair.
 * Setup applies a settings object whose fields have defaults, then lays out the list and positions
 * the buttons. The autoClose flag decides whether a button press also hides the dialog. The public
 * onHide callback runs after every hide.
 */
using UnityEngine;
using System;

public class LongMessageDialog : IDialog
{
    [SerializeField]
    private CommonButton _okButton;
    [SerializeField]
    private CommonButton _noButton;
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private Sprite _dialog;
    [SerializeField]
    private NativeRichText _description;
    [SerializeField]
    private UIPortraitList _list;

    public Action onHide;
    [SerializeField]
    private GameObject _background;

    /// <summary>
    /// Defaults give an info title, "OK" and "NO" labels, two buttons, and auto-closing on press.
    /// </summary>
    public class LongMessageDialogSetting
    {
        public Action onOK;
        public Action onNo;
        public string description;
        public bool isOnlyOK;
        public string okLabel = "OK";
        public string noLabel = "NO";
        public string title = "DialogTitleInfo";
        public bool autoClose = true;
    };

    [SerializeField]
    private GameObject PrefabDialogTitle;

    private DialogTitleView _dialogTitle;

    private DialogTitleView dialogTitle
    {
        get
        {
            if (_dialogTitle == null)
            {
                _dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
                _dialogTitle.transform.parent = _background.transform;
                _dialogTitle.transform.localPosition = new Vector3(0, 147.6f, -1);
            }
            return _dialogTitle;
        }
    }

    private bool _autoClose = true;
    public bool autoClose
    {
        get
        {
            return _autoClose;
        }
        set
        {
            _autoClose = value;
        }
    }

    private void Awake()
    {
        _mask.touchableObject.SetDownEvent(delegate() { return true; });
    }

    public void Setup(LongMessageDialogSetting setting)
    {
        dialogTitle.SetTitle(setting.title, true);
        dialogTitle.scaleFit.limitWidth = 350;
        dialogTitle.scaleFit.defaultScale = 1;
        dialogTitle.scaleFit.Fit();
        // autoClose is read when a button is pressed, not when the handler is bound. A later
        // change to the property therefore still affects handlers set here.
        autoClose = setting.autoClose;
        // Description text wraps at a width of 480.
        _description.SetRichTextWidthLimitWidth(setting.description,480);
        _okButton.label.text = setting.okLabel;
        _noButton.label.text = setting.noLabel;
        SetOkEvent(setting.onOK);
        SetNoEvent(setting.onNo);

        // The list is laid out after the description text has been set.
        _list.Layout();

        // Single-button mode centres OK and hides No. Otherwise OK sits at x 190 and No at x -190.
        if (setting.isOnlyOK)
        {
            _okButton.transform.localPosition = new Vector3(0, -155, -1);
            _noButton.gameObject.SetActive(false);
        }
        else
        {
            _okButton.transform.localPosition = new Vector3(190, -155, -1);
            _noButton.transform.localPosition = new Vector3(-190, -155, -1);
            _noButton.gameObject.SetActive(true);
        }
    }

    public void SetOkEvent(Action onOK)
    {
        // Each call replaces the earlier OK handler. The callback runs before the optional hide.
        _okButton.touchableObject.SetClickEvent(delegate()
        {
            if (onOK != null)
                onOK();
            if (autoClose)
                Hide();
        });
    }

    public void SetNoEvent(Action onNo)
    {
        _noButton.touchableObject.SetClickEvent(delegate()
        {
            if (onNo != null)
                onNo();
            if (autoClose)
                Hide();
        });
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog.gameObject);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    protected override void OnHide()
    {
        iTween.Stop(_dialog.gameObject);
        gameObject.SetActive(false);
        // onHide runs after deactivation, so the dialog is already inactive when the callback
        // fires.
        if (onHide != null)
            onHide();
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}

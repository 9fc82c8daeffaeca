/*
 * A dialog that shows a web page, with a title and a close button. Awake adds a web view wrapper
 * and keeps the object across scene loads. Setup sets the title and the URL. OnShow and OnHide
 * toggle both the object and the web view.
 */
using UnityEngine;

public class HelpDialog : IDialog
{
    private string _url;

    private WebViewWraper _webView;
    
    [SerializeField]
    private CommonButton _closeButton;
    [SerializeField]
    private RGBARectangle _blackMask;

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
                _dialogTitle.transform.parent = transform;
                // The title is parented to the dialog root at y 188.8, not to an inner panel.
                _dialogTitle.transform.localPosition = new Vector3(0, 188.8f, -2);
            }
            return _dialogTitle;
        }
    }

    private void Awake()
    {
        // The web view component is added at runtime, not assigned in the inspector.
        _webView = gameObject.AddComponent<WebViewWraper>();

        _closeButton.touchableObject.SetClickEvent(delegate {  Hide(); });
        _blackMask.touchableObject.SetDownEvent(delegate() { return true; });
        _blackMask.meshWrapper.alpha = 0.7f;
        // Because the object survives scene loads, the lazily created title and web view persist
        // as well.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// When no title is given, "DialogTitleHelp" is passed to SetTitle.
    /// </summary>
    public void Setup(string url,string title = "DialogTitleHelp")
    {
        dialogTitle.SetTitle(title, true);
        dialogTitle.scaleFit.limitWidth = 400;
        dialogTitle.scaleFit.defaultScale = 1;
        dialogTitle.scaleFit.Fit();
        _webView.SetURL(url);
    }

    protected override void OnHide()
    {
        gameObject.SetActive(false);
        _webView.Hide();
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        _webView.Show();
    }
}

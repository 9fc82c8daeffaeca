/*
 * Shows a car's old and new rating to one decimal, with a message and colour chosen by whether the
 * rating rose or fell. Setup fills the title and texts from a CarRateUpDialogSetting. OnShow
 * scales the panel up from zero while fading the mask in, and once the fade completes it starts an
 * endless ping-pong on the arrow's position and alpha. Tapping the mask hides the dialog, and
 * OnHide stops both the panel and arrow tweens.
 */
using UnityEngine;

public class CarRateUpDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject _dialog;
    [SerializeField]
    private NativeTextSprite _newCarRate;
    [SerializeField]
    private NativeTextSprite _oldCarRate;
    [SerializeField]
    private Sprite _arrow;
    [SerializeField] 
	private NativeTextSprite _des;

    private Vector3 _fromPosition;
    private Vector3 _toPosition;


    [SerializeField]
    private GameObject PrefabDialogTitle;

    private DialogTitleView _dialogTitle;

    /// <summary>
    /// Instantiated from the prefab on the first read, scaled to 0.7 and placed under the panel.
    /// Later reads reuse the same instance.
    /// </summary>
    private DialogTitleView dialogTitle
    {
        get
        {
            if (_dialogTitle == null)
            {
                _dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
                _dialogTitle.transform.parent = _dialog.transform;
                _dialogTitle.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                _dialogTitle.transform.localPosition = new Vector3(0,91.1f,-1);
            }
            return _dialogTitle;
        }
    }
	
    private void Awake()
    {
        _mask.touchableObject.SetDownEvent(() => true);
        _mask.touchableObject.SetClickEvent(() =>
            {
                Hide();
            });

        // Endpoints of the arrow's path, used both by OnShow's reset and by the ping-pong.
        _fromPosition = new Vector3(0, -30, -1);
        _toPosition = new Vector3(0, -10, -1);
    }


	
	
    public void Setup(CarRateUpDialogSetting setting)
    {
        dialogTitle.SetTitle(setting.title);
        dialogTitle.SetTextWithLimitWidth(300);
        _newCarRate.text = NormalizeCarRate(setting.newCarRate);
        _oldCarRate.text = NormalizeCarRate(setting.oldCarRate);
		// This compares the raw floats, not the shown text. Equal rates count as a rise, and new
		// 3.44 against old 3.41 gives the rise message though both read 3.4.
		if (setting.newCarRate >= setting.oldCarRate) {
			_des.SetTextWithLimitWidth(StringConfig.GetString("TuneUpRateUp"),400);
			_des.transform.localScale = new Vector3(1,1,1);
			_des.textMesh.Color = new Color(251f/255, 222f/255, 83f/255, 1f);
			} 
		else 
		{
			// A drop shrinks the message to 0.6 scale and uses a different colour from the rise
			// branch.
			_des.transform.localScale = new Vector3(0.6f,0.6f,1);
			_des.SetTextWithLimitWidth(StringConfig.GetString("TuneUpRateDown"),400);	
			_des.textMesh.Color = new Color(156f/255, 22f/255, 22f/255, 1f);	
			}
    }

    private string NormalizeCarRate(float value)
    {
        // Truncates toward zero at one decimal. For example, 3.47 becomes 34, then 3.4, printed as
        // "3.4", and -1.25 becomes -12, printed as "-1.2".
        return ((float)((int)(value*10) * 1f / 10)).ToString("F1");
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog);
        _dialog.transform.localScale = new Vector3(0,0,1);
        _mask.meshWrapper.Color = new Color(0,0,0,0);

        // Stops tweens on the root, including a looping arrow from an earlier show. The arrow is
        // then reset to its start point and made fully transparent.
        iTween.Stop(gameObject);
        _arrow.transform.localPosition = _fromPosition;
        _arrow.meshWrapper.alpha = 0;

        iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // oncomplete chains AniArrow, so the arrow starts moving only after the 0.2 s mask fade
        // ends.
        iTween.ValueTo(gameObject,
            iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate","oncomplete","AniArrow"));

        
    }


    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0f,0f,0f,alpha);
    }

    private void AniArrow()
    {
        // The pingPong loop runs until OnHide stops the root's tweens.
        iTween.ValueTo(gameObject,
            iTween.Hash("from", 0, "to", 1, "onupdate", "OnAniArrowUpdate", "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 0.5f));
    }

    private void OnAniArrowUpdate(float t)
    {
        // For example, t = 0.5 places the arrow at (0, -20, -1) with alpha 0.5.
        var v = Vector3.Lerp(_fromPosition, _toPosition, t);
        _arrow.transform.localPosition = v;
        _arrow.meshWrapper.alpha = t;
    }

    protected override void OnHide()
    {
        iTween.Stop(_dialog);
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }


    /// <summary>
    /// True only while this object and all its parents are active.
    /// </summary>
    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }


}


public class CarRateUpDialogSetting
{
    public float newCarRate;
    public float oldCarRate;
    public string title = "DialogTitleEnhancePerformance";
}

/*
 * A dialog announcing a glory bonus, with a title, a fixed explanation text, a glory value and a
 * reward button. Setup takes a settings object and fills the title, value and reward handler. The
 * title view is created from a prefab on first use. Showing scales the panel in and fades the
 * mask. Pressing reward runs the callback and then hides the dialog.
 */
using UnityEngine;
using System;

public class GloryBonusDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private Sprite _dialog;
    [SerializeField]
    private NativeTextSprite _description;
    [SerializeField]
    private NativeTextSprite _gloryValue;
    [SerializeField]
    private CommonButton _rewardBtn;

    [SerializeField]
    private GameObject PrefabDialogTitle;

    private DialogTitleView _dialogTitle;

    /// <summary>
    /// Lazily instantiates the title prefab once and parents it under the panel at y 97, z -1.
    /// Later accesses reuse the same instance.
    /// </summary>
    private DialogTitleView dialogTitle
    {
        get
        {
            if (_dialogTitle == null)
            {
                _dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
                _dialogTitle.transform.parent = _dialog.transform;
                _dialogTitle.transform.localPosition = new Vector3(0, 97, -1);
            }
            return _dialogTitle;
        }
    }

    private void Awake()
    {
        _mask.touchableObject.SetDownEvent(delegate() { return true; });
        // The description is set once in Awake and never changes afterwards.
        _description.SetTextWithLimitWidth(StringConfig.GetString("TextBuyAllCar"),500);
    }

    /// <summary>
    /// A plain data holder. onReward may be null.
    /// </summary>
    public class GloryBonusDialogSetting
    {
        public Action onReward;
        public string title;
        public int gloryValue;
    };

    public void Setup(GloryBonusDialogSetting setting)
    {
        // The title is set before its scale-fit limits are applied and Fit is called, so the fit
        // measures the new title.
        dialogTitle.SetTitle(setting.title, true);
        dialogTitle.scaleFit.limitWidth = 400;
        dialogTitle.scaleFit.defaultScale = 1;
        dialogTitle.scaleFit.Fit();
        _gloryValue.text = setting.gloryValue.ToString();
        SetRewardEvent(setting.onReward);
    }

    public void SetRewardEvent(Action onReward)
    {
        // Replaces any earlier handler. Hide runs even when onReward is null.
        _rewardBtn.touchableObject.SetClickEvent(delegate() { if(onReward!=null) onReward(); Hide(); });
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog.gameObject);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // OnMaskUpdate is invoked by name for each tween step, taking the mask alpha from 0 to
        // 0.7.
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
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}

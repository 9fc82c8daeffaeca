/*
 * A dialog celebrating a reached reputation level, with an optional award. Setup picks the layout
 * for the award or no-award case and parks the glory bar hidden at 4x scale. OnShow then chains
 * three steps through iTween completions. The mask fades in. The panel drops from the top with an
 * elastic ease (AniDialog). The bar scales down and moves into place with a sound and particles
 * (AniGloryBar). The OK button runs the callback and hides the dialog.
 */
using UnityEngine;
using System.Collections;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class GloryUpDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject _dialog;
    [SerializeField]
    private CommonButton _okBtn;
    [SerializeField]
    private GameObject _gloryBar;
    [SerializeField]
    private ParticleSystem _effect;
    [SerializeField]
    private GameObject PrefabBigGloryView;
    [SerializeField]
    private GameObject _bonusBar;
    [SerializeField]
    private AwardView _awardView;
    [SerializeField]
    private NativeTextSprite _okBtnLabel;
    [SerializeField]
    private Sprite _title;
    [SerializeField]
    private GameObject _effectBar;

    private BigGloryView _bigGloryView;
    
    private Vector3 _gloryBarPosStart;
    private Vector3 _gloryBarPosEnd;

    private void Awake()
    {
        _mask.touchableObject.SetDownEvent(delegate() { return true; });
        // The emblem is created once and parented to the glory bar, so it follows the bar's scale
        // and movement.
        _bigGloryView = (Instantiate(PrefabBigGloryView) as GameObject).GetComponent<BigGloryView>();
        _bigGloryView.transform.parent = _gloryBar.transform;
        _bigGloryView.transform.localPosition = new Vector3(0, 14.3f, 0);
        _bigGloryView.transform.localScale = new Vector3(1, 1, 1);
    }

    public class GloryUpDialogSetting
    {
        public ReputationLevel reputationLevel;
        public Action onOK;
        public int awardValue;
        public AwardType awardType;
    };

    public void Setup(GloryUpDialogSetting setting)
    {
        // An award of 0 or less means no award. With an award, the bar, its end position and the
        // effect all sit 90 units higher, leaving room for the bonus row. The effect stays 7 units
        // above the bar in both cases.
        if (setting.awardValue > 0)
        {
            _okBtnLabel.text = StringConfig.GetString("LabelREWARD");
            _gloryBarPosStart = Camera2D.instance.FitPosition(new Vector3(0, 290, -5));
            _gloryBarPosEnd = new Vector3(0, 90, -5);
            _effectBar.transform.localPosition = new Vector3(0, 97, -100);
        }
        else
        {
            _okBtnLabel.text = StringConfig.GetString("LabelOK2");
            _gloryBarPosStart = Camera2D.instance.FitPosition(new Vector3(0, 200, -5));
            _gloryBarPosEnd = new Vector3(0, 0, -5);
            _effectBar.transform.localPosition = new Vector3(0, 7, -100);
        }

        reputationLevel = setting.reputationLevel;
        SetOKEvent(setting.onOK);
        // Setup must precede Show, because it resets the bar to its start state for the animation.
        _gloryBar.transform.localScale = new Vector3(4, 4, 1);
        _gloryBar.transform.localPosition = _gloryBarPosStart;
        _gloryBar.SetActive(false);

        _bonusBar.SetActive(setting.awardValue > 0);
        // Either the bonus row or the title is shown, never both.
        _title.gameObject.SetActive((setting.awardValue <= 0));

        _awardView.awardType = setting.awardType;
        _awardView.awardValue = setting.awardValue;
    }

    public ReputationLevel reputationLevel
    {
        set
        {
            _bigGloryView.reputationLevel = value;
        }
    }

    private void SetOKEvent(Action action)
    {
        _okBtn.touchableObject.SetClickEvent(delegate()
        {
            if (action != null)
                action();
            Hide();
        });
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog);
        var topPos = Camera2D.instance.FitPosition(new Vector3(0f,500f,-1));
       _dialog.transform.localPosition = topPos;
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        // oncomplete has no target here, so iTween calls AniDialog on this object after the 0.5 s
        // fade to 0.902 alpha.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.902f, "time", 0.5f, "onupdate", "OnMaskUpdate","oncomplete","AniDialog"));
    }

    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    void AniDialog()
    {
        // The variable is named topPos, but it holds the screen-fitted centre, which is where the
        // panel comes to rest.
        var topPos = Camera2D.instance.FitPosition(new Vector3(0f, 0f, -1));
        iTween.MoveTo(_dialog, iTween.Hash("position", topPos, "islocal", true, "time", .5f, "easetype", iTween.EaseType.easeOutElastic, "oncompletetarget", gameObject, "oncomplete", "AniGloryBar"));
    }

    void AniGloryBar()
    {
        _gloryBar.SetActive(true);
        StartCoroutine(RoutineAniGloryBar());
    }

    IEnumerator RoutineAniGloryBar()
    {
        // The bar shrinks from 4x to 1x while it moves to its end position, both over 0.25 s. The
        // stamp sound and particles come 0.1 s in.
        iTween.ScaleTo(_gloryBar, iTween.Hash("islocal", true, "scale", Vector3.one, "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(_gloryBar, iTween.Hash("islocal", true, "position", _gloryBarPosEnd, "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.1f);
        AudioController.Play("gaizhang");
        _effect.Play();
    }

    protected override void OnHide()
    {
        iTween.Stop(_dialog);
        _effect.Stop();
        // Stopping coroutines cancels a pending sound or effect if the dialog closes
        // mid-animation.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}

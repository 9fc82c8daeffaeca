/*
 * A dialog showing a reputation change from one level to another, with two emblem views built from
 * a prefab. Setup decides whether the change is a rise, sets the description and stage text, and
 * binds the mask click. That click is the only way to close the dialog. On a rise, OnShow scales
 * the panel in, and iTween's completion then runs AniGlory: the new emblem falls from large above
 * onto the old one, with a sound and a particle burst. Otherwise only the new emblem is shown at
 * rest. Setup must run before Show, because OnShow reads the rise flag.
 */
using UnityEngine;
using System;
using System.Collections;
using Lantevan.JallaBex.Protocol.Common;

public class GloryLevelChangeDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject _dialog;
    [SerializeField]
    private NativeTextSprite _description;
    [SerializeField]
    private NativeTextSprite _gloryLevelText;
    [SerializeField]
    private GameObject PrefabBigGloryView;
    [SerializeField]
    private ParticleSystem _effect;

    /// <summary>
    /// The old emblem sits at z -1. The new one sits at z -5 and scale 1.25, so the two layers stay
    /// apart.
    /// </summary>
    private BigGloryView _fromBigGloryView;
    private BigGloryView _toBigGloryView;
    private Vector3 _gloryPosStart;
    private Vector3 _gloryPosEnd;
    private bool _isGloryLevelUp;

    private string _bigGloryStagePrefix = "BigGloryStage";
    private string _smallGloryStagePrefix = "SmallGloryStage";

    public class GloryLevelChangeDialogSetting
    {
        public Action onClick;
        public ReputationLevel fromGloryLevel;
        public ReputationLevel toGloryLevel;
    };

    private void Awake()
    {
        _fromBigGloryView = (Instantiate(PrefabBigGloryView) as GameObject).GetComponent<BigGloryView>();
        _fromBigGloryView.transform.parent = _dialog.transform;
        _fromBigGloryView.transform.localPosition = new Vector3(0, -20, -1);
        _fromBigGloryView.transform.localScale = new Vector3(1, 1, 1);
        _toBigGloryView = (Instantiate(PrefabBigGloryView) as GameObject).GetComponent<BigGloryView>();
        _toBigGloryView.transform.parent = _dialog.transform;
        _toBigGloryView.transform.localPosition = new Vector3(0, -20, -5);
        _toBigGloryView.transform.localScale = new Vector3(1.25f, 1.25f, 1);
        // The drop start is computed once, from a screen-fitted position high above the panel.
        _gloryPosStart = Camera2D.instance.FitPosition(new Vector3(0, 245, -5));
        _gloryPosEnd = new Vector3(0, -20, -5);

        _effect.Stop();
    }

    public void Setup(GloryLevelChangeDialogSetting setting)
    {
        // This ranks a level as tier*5 + level. For example, tier 2 level 3 is 13 and tier 2 level
        // 4 is 14. The order stays tier-first only while Level is below 5. Equal ranks count as
        // not a rise.
        var toGloryValue = setting.toGloryLevel.Tier * 5 + setting.toGloryLevel.Level;
        var fromGloryValue =  setting.fromGloryLevel.Tier * 5 + setting.fromGloryLevel.Level;
        isGloryLevelUp = toGloryValue > fromGloryValue;
        fromGloryLevel = setting.fromGloryLevel;
        toGloryLevel = setting.toGloryLevel;
        SetClickEvent(setting.onClick);
    }

    private bool isGloryLevelUp
    {
        set
        {
            _isGloryLevelUp = value;
            if (value)
            {
                _description.SetTextWithLimitWidth(StringConfig.GetString("LeagueResult1"), 350);
            }
            else
            {
                _description.SetTextWithLimitWidth(StringConfig.GetString("LeagueResult3"), 350);
            }
        }
    }

    private ReputationLevel fromGloryLevel
    {
        set
        {
            _fromBigGloryView.reputationLevel = value;
        }
    }

    private ReputationLevel toGloryLevel
    {
        set
        {
            _toBigGloryView.reputationLevel = value;
            var tier = value.Tier;
            var level = value.Level;
            // Tier and level are zero-based, so tier 0, level 2 looks up "BigGloryStage1" and
            // "SmallGloryStage3".
            _gloryLevelText.text = StringConfig.GetString(_bigGloryStagePrefix + (tier+1)) + " - " + StringConfig.GetString(_smallGloryStagePrefix + (level+1));
        }
    }

    private void SetClickEvent(Action action)
    {
        // Binds the mask's click. The mask is the closing control for this dialog.
        _mask.touchableObject.SetClickEvent(delegate()
        {
            if (action != null)
                action();
            Hide();
        });
    }

    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog);
        iTween.Stop(_toBigGloryView.gameObject);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        // Positions and scales are reset on every show, because a previous rise animation moved
        // and shrank the new emblem.
        if (_isGloryLevelUp)
        {
            _fromBigGloryView.transform.localPosition = new Vector3(0, -20, -1);
            _fromBigGloryView.transform.localScale = new Vector3(1, 1, 1);
            _fromBigGloryView.gameObject.SetActive(true);
            _toBigGloryView.transform.localPosition = _gloryPosStart;
            _toBigGloryView.transform.localScale = new Vector3(5, 5, 1);
            // On a rise, the new emblem starts hidden at 5x scale. It stays hidden until the drop
            // begins after the panel has finished scaling.
            _toBigGloryView.gameObject.SetActive(false);
            iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo, "oncompletetarget", gameObject, "oncomplete", "AniGlory"));
        }
        else
        {
            _fromBigGloryView.transform.localPosition = new Vector3(0, -20, -1);
            _fromBigGloryView.transform.localScale = new Vector3(1, 1, 1);
            _fromBigGloryView.gameObject.SetActive(false);
            _toBigGloryView.transform.localPosition = new Vector3(0, -20, -5);
            _toBigGloryView.transform.localScale = new Vector3(1.25f, 1.25f, 1);
            _toBigGloryView.gameObject.SetActive(true);
            iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        }
        // This dialog's mask fades to a darker 0.85 alpha.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.85f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    void AniGlory()
    {
        // Stopping earlier coroutines prevents two overlapping drop sequences if the show is
        // repeated.
        StopAllCoroutines();
        StartCoroutine(RoutineAniGlory());
    }

    IEnumerator RoutineAniGlory()
    {
        // Waits 0.2 s after the panel settles. It then scales the emblem to 1.25 and moves it to
        // rest over 0.25 s with a bounce, and plays the impact 0.1 s into that motion.
        yield return new WaitForSeconds(0.2f);
        _toBigGloryView.gameObject.SetActive(true);
        iTween.ScaleTo(_toBigGloryView.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(1.25f, 1.25f, 1), "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(_toBigGloryView.gameObject, iTween.Hash("islocal", true, "position", _gloryPosEnd, "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.1f);
        AudioController.Play("gaizhang");
        _effect.Play();
        // Hiding the old emblem at impact leaves only the new one visible.
        _fromBigGloryView.gameObject.SetActive(false);
    }

    protected override void OnHide()
    {
        iTween.Stop(_dialog);
        iTween.Stop(_toBigGloryView.gameObject);
        _effect.Stop();
        // Stopping the coroutine here prevents a pending impact from playing the sound or effect
        // after the dialog is hidden.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}

/*
 * Shows an achievement reward popup that callers fill in through the setters and an OK action,
 * then show. OnShow fades a black mask in while the title drops and the background springs open.
 * When the mask fade completes, iTween calls AniDialog, whose coroutine plays sounds and particles
 * and fades the achievement, reward and OK groups in. OnHide stops that chain before deactivating
 * the object.
 */
using UnityEngine;
using System;
using System.Collections;
using Lantevan.JallaBex.Protocol.Common;

public class AchievementRewardDialog : IDialog
{
    [SerializeField] private RGBARectangle _mask;
    [SerializeField] private GameObject _dialog;
    [SerializeField] private GameObject _bg;
    [SerializeField] private GameObject _titleWrapper;
    [SerializeField] private GameObject _achieveWrapper;
    [SerializeField] private GameObject _rewardWrapper;
    [SerializeField] private CommonButtonWithMask _okBtn;
    [SerializeField] private NativeTextSprite _achieveName;
    [SerializeField] private Sprite _icon;
    [SerializeField] private NativeTextSprite _description;
    [SerializeField] private GameObject _bonusBar;
    [SerializeField] private TextureRegion[] _icons = new TextureRegion[4];
    [SerializeField] private AwardView[] _awardList;
    [SerializeField] private GameObject _particles;
    [SerializeField] private Sprite _title;

    private Vector3 _gloryBarPosStart;
    private Vector3 _gloryBarPosEnd;

    private void Awake()
    {
        // The mask's down handler does nothing but return true.
        _mask.touchableObject.SetDownEvent(() =>
        {
            return true;
        });
        // The back key is given an empty action.
        SetKeyBack(()=> { });
    }

    public string achieveDescription
    {
        set
        {
            _description.SetTextWithLimitWidth(value, 490);
        }
    }

    public int achieveIconIndex
    {
        set
        {
            // Out-of-range indexes are ignored, and the icon keeps its previous region.
            if (value >= 0 && value < _icons.Length)
            {
                _icon.SetImageRegion(_icons[value]);
            }
        }
    }

    public string achieveName
    {
        set
        { 
            _achieveName.text = value;
            _achieveName.GetComponent<TextScaleFit>().Fit();
        }
    }

    public AwardView GetAward(int index)
    {
        return _awardList[index];
    }

    public void SetAwardCount(int count)
    {
        // Needs at least four entries in _awardList. Slot i shows when count > i, so a count of 0
        // or less hides every slot and moves none.
        for (int i = 0; i < 4; i++)
        {
            _awardList[i].gameObject.SetActive(count > i);
        }
        if (count == 1)
        {
            // One award sits at (-37,-84) and two stack at y -68 and -100. With three or more, the
            // first two shift 43 left to x -80 and the other slots keep their own positions.
            _awardList[0].LocalPosition = new Vector2(-37, -84);
        }
        else if(count == 2)
        {
            _awardList[0].LocalPosition = new Vector2(-37, -68);
            _awardList[1].LocalPosition = new Vector2(-37, -68 - 32);
        }
        else if (count >= 3)
        {
            _awardList[0].LocalPosition = new Vector2(-37 - 43, -68);
            _awardList[1].LocalPosition = new Vector2(-37 - 43, -68 - 32);
        }
    }


    public void SetOKEvent(Action action)
    {
        _okBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
            // The action runs before Hide, and a null action only hides.
            Hide();
        });
    }
    
    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog);
        var pos = Camera2D.instance.FitPosition(new Vector3(0, 0, -1));
        _dialog.transform.localPosition = pos;
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        _bg.transform.localScale = new Vector3(0, 0, 1);
        // iTween calls OnMaskUpdate each frame and AniDialog when the 0.5 s fade ends, both by
        // method name, so renaming either breaks the sequence.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.902f, "time", 0.5f, "onupdate", "OnMaskUpdate", "oncomplete", "AniDialog"));
        _titleWrapper.transform.localPosition = new Vector3(0, 500, -2);
        iTween.MoveTo(_titleWrapper, iTween.Hash("y", 128, "islocal", true, "time", 0.6f, "easetype", iTween.EaseType.easeInCirc));
        // The background grows from the zero scale set above, starting after 0.15 s.
        iTween.ScaleTo(_bg, iTween.Hash("scale", new Vector3(1, 1, 1), "islocal", true, "delay", 0.15f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
    }

    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    private void AniDialog()
    {
        StartCoroutine(RoutineAniAchieveBar());
    }

    private IEnumerator RoutineAniAchieveBar()
    {
        AudioController.Play("gaizhang");
        AudioController.Play("achievementMusic");
        AudioController.Play("achievement");
        _particles.SetActive(true);
        _particles.particleSystem.Play();
        // The three fades start after a 0.3 s pause, and the coroutine ends when the OK button
        // fade does.
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(AnimationUtils.RectMeshFadeIn(_achieveWrapper.transform, 0.5f, 0, 1, 0));
        StartCoroutine(AnimationUtils.RectMeshFadeIn(_rewardWrapper.transform, 0.5f, 0, 1, 0.3f));
        yield return StartCoroutine(AnimationUtils.RectMeshFadeIn(_okBtn.transform, 0.5f, 0, 1, 0.7f));
    }


    protected override void OnHide()
    {
        iTween.Stop(_dialog);
        // Stops the routine and the fades it started, so hiding mid-animation leaves none of them
        // running.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        // Also false while a parent is inactive.
        return gameObject.activeInHierarchy;
    }

}

/*
 * Shows an animated VIP level-up popup. Setup fills the level badge, the remaining-days text and
 * three benefit lines from a VIPFavour, wires the More and OK buttons, and parks the VIP bar
 * enlarged and hidden. Showing runs a chained sequence: the black mask fades in, its completion
 * slides the dialog down from above, and the dialog's arrival drops the bar into place with a
 * sound and particle effect. Hiding stops the dialog tween, the effect and any running coroutine
 * before deactivating the object.
 */
using System;
using System.Collections;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class VIPLevelUpDialog : IDialog
{
    [SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private Sprite _dialog;

	[SerializeField]
	private TextureRegion[] TextureVIPLevels;

	[SerializeField]
	private Sprite _vipLevel;

    [SerializeField]
    private NativeTextSprite _lastDays;

    [SerializeField]
    private NativeTextSprite _des0;

    [SerializeField]
    private NativeTextSprite _des1;

    [SerializeField]
    private NativeTextSprite _des2;

    [SerializeField]
    private CommonButton _moreBtn;

    [SerializeField]
    private CommonButton _okBtn;

    [SerializeField]
    private GameObject _vipBar;

    [SerializeField]
    private ParticleSystem _effect;

	void Awake()
	{
        // Touch-down handler on the full-screen mask; it returns true for every press, whatever
        // state the dialog is in.
        _mask.touchableObject.SetDownEvent(() =>
        {
			return true;
		});
	}

    public void Setup(VIPLevelUpDialogSetting setting)
    {
        VIPFavour vipFavour = setting.vipFavour;
        // These assignments go through the write-only properties below, which update the badge
        // sprite and the days text immediately.
        vipLevel = (int)vipFavour.Level;
        lastDays = vipFavour.LastDays;
        
        string des0 = string.Empty;
        string des1 = string.Empty;
        string des2 = string.Empty;

        // Each level picks three StringConfig format strings, and a level outside 1–6 leaves all
        // three lines empty. Percentages are (1.0 - discount) cast to decimal, times 100,
        // truncated to int, so a CarPurchaseDiscount of 0.75 shows as 25.
        switch ((int)vipFavour.Level)
        {
            case 1 :
                des0 = string.Format(StringConfig.GetString("DialogVIPDes1"), (int)(vipFavour.Gas));
                des1 = string.Format(StringConfig.GetString("DialogVIPDes2"), (int)((decimal)(1.0 - vipFavour.CarPurchaseDiscount) * 100));
                des2 = StringConfig.GetString("DialogVIPDes3");
                break;
            case 2:
                des0 = string.Format(StringConfig.GetString("DialogVIPDes4"), (int)((decimal)(1.0 - vipFavour.GasRecoverDiscount) * 100));
                des1 = string.Format(StringConfig.GetString("DialogVIPDes5"), (int)((decimal)(1.0 - vipFavour.CarDeliverDiscount) * 100));
                des2 = StringConfig.GetString("DialogVIPDes6");
                break;
            case 3:
                des0 = string.Format(StringConfig.GetString("DialogVIPDes7"), (int)((decimal)(1.0 - vipFavour.ColorDecalDiscount) * 100));
                des1 = string.Format(StringConfig.GetString("DialogVIPDes8"), (int)((decimal)(1.0 - vipFavour.ColorDecalDiscount) * 100));
                des2 = string.Format(StringConfig.GetString("DialogVIPDes9"), (int)(vipFavour.MaxFriendNum));
                break;
            case 4:
                des0 = string.Format(StringConfig.GetString("DialogVIPDes1"), (int)(vipFavour.Gas));
                des1 = string.Format(StringConfig.GetString("DialogVIPDes2"), (int)((decimal)(1.0 - vipFavour.CarPurchaseDiscount) * 100));
                des2 = string.Format(StringConfig.GetString("DialogVIPDes5"), (int)((decimal)(1.0 - vipFavour.CarDeliverDiscount) * 100));
                break;
            case 5:
                des0 = string.Format(StringConfig.GetString("DialogVIPDes4"), (int)((decimal)(1.0 - vipFavour.GasRecoverDiscount) * 100));
                des1 = string.Format(StringConfig.GetString("DialogVIPDes2"), (int)((decimal)(1.0 - vipFavour.CarPurchaseDiscount) * 100));
                des2 = string.Format(StringConfig.GetString("DialogVIPDes8"), (int)((decimal)(1.0 - vipFavour.ColorDecalDiscount) * 100));
                break;
            case 6:
                des0 = string.Format(StringConfig.GetString("DialogVIPDes1"), (int)(vipFavour.Gas));
                des1 = string.Format(StringConfig.GetString("DialogVIPDes2"), (int)((decimal)(1.0 - vipFavour.CarPurchaseDiscount) * 100));
                des2 = string.Format(StringConfig.GetString("DialogVIPDes5"), (int)((decimal)(1.0 - vipFavour.CarDeliverDiscount) * 100));
                break;
        }

        ShowDescriptions(des0, des1, des2);


        SetMoreEvent(setting.onMore);
        SetOKEvent(setting.onOK);

        // Starts the bar at four times its size, offset to the fitted (450, 150) and inactive;
        // AniVIPBar later shrinks it to scale 1 and moves it to the centre, so Setup must run
        // before Show for the drop to start from here.
        _vipBar.transform.localScale = new Vector3(4, 4, 1);

		UnityEngine.Vector3 pos = Camera2D.instance.FitPosition(new Vector3(450, 150, -5));
        _vipBar.transform.localPosition = pos;
        _vipBar.SetActive(false);
    }

    int vipLevel
    {
        set
        {
            // Level 1 maps to element 0; level 0, negative levels and any level above the array
            // length clear the badge instead of indexing out of range.
            if (value >= 1 && value <= TextureVIPLevels.Length)
                _vipLevel.SetImageRegion(TextureVIPLevels[value - 1]);
            else
                _vipLevel.SetImageRegionToNull();
        }
    }

    int lastDays
    {
        set
        {
            // Exactly one day, and also zero or negative counts, use the singular DialogLastDay
            // string; only counts above one use DialogLastDays.
            if (value > 1) _lastDays.text = string.Format(StringConfig.GetString("DialogLastDays"), value);
            else _lastDays.text = string.Format(StringConfig.GetString("DialogLastDay"), value);
        }
    }

    void ShowDescriptions(string des0, string des1, string des2)
    {
        _des0.text = des0;
        _des1.text = des1;
        _des2.text = des2;
    }

    void SetMoreEvent(Action action)
    {
        // The caller's action runs first, then the dialog hides; a null action just hides. Each
        // Setup call replaces the previous click handler.
        _moreBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null) action();
            Hide();
        });
    }

    void SetOKEvent(Action action)
    {
        _okBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null) action();
            Hide();
        });
    }

    /// <summary>
    /// Resets the dialog to the fitted (0, 500) above the view and the mask to transparent, then
    /// fades the mask alpha from 0 to 0.902 over 0.5 s. iTween calls OnMaskUpdate each frame and
    /// AniDialog on completion by name on this GameObject, so renaming either method breaks the
    /// chain.
    /// </summary>
    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog.gameObject);

		UnityEngine.Vector3 pos = Camera2D.instance.FitPosition(new Vector3(0, 500, -1));
        _dialog.transform.localPosition = pos;
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);

        iTween.ValueTo(gameObject,
                       iTween.Hash(
                       "from", 0,
                       "to", 0.902f,
                       "time", 0.5f,
                       "onupdate", "OnMaskUpdate",
					   "oncomplete", "AniDialog"));
    }

    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }
    
	void AniDialog()
    {
		UnityEngine.Vector3 pos = Camera2D.instance.FitPosition(new Vector3(0, 0, -1));
        // oncompletetarget points back at this GameObject because the tween runs on _dialog, which
        // has no AniVIPBar method.
        iTween.MoveTo(_dialog.gameObject,
                      iTween.Hash(
                      "position", pos,
                      "islocal", true,
                      "time", 0.5f,
                      "easetype", iTween.EaseType.easeOutElastic,
					  "oncompletetarget", gameObject,
					  "oncomplete", "AniVIPBar"));
    }

    void AniVIPBar()
    {
        _vipBar.SetActive(true);
        StartCoroutine(RoutineAniVIPBar());
    }

    /// <summary>
    /// The scale and move tweens run together for 0.25 s; the sound and particles fire 0.1 s in,
    /// while the bar is still bouncing.
    /// </summary>
    IEnumerator RoutineAniVIPBar()
    {
        iTween.ScaleTo(_vipBar, iTween.Hash(
            "islocal", true,
            "scale", Vector3.one,
            "time", 0.25f,
            "EaseType", iTween.EaseType.easeOutBounce));
		Vector3 pos = Camera2D.instance.FitPosition(new Vector3(0, 0, -5));
        iTween.MoveTo(_vipBar, iTween.Hash(
            "islocal", true,
            "position", pos,
            "time", 0.25f,
            "EaseType", iTween.EaseType.easeOutBounce));

        yield return new WaitForSeconds(0.1f);

        AudioController.Play("gaizhang");
        _effect.Play();
    }

    protected override void OnHide()
    {
        // StopAllCoroutines cancels RoutineAniVIPBar if it is still in its 0.1 s wait, so the
        // sound and effect cannot start after hiding.
        iTween.Stop(_dialog.gameObject);
        _effect.Stop();
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}

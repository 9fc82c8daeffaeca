/*
 * Shows one bonus amount, tinted and given an icon by award type, and plays its entrance
 * animations. AniInit hides the whole object and the number. AniMoveLeft slides the object in, or
 * AniRollNumber counts the number up from 0. Both end by calling AniBonusAndLight by name through
 * iTween. That method reveals the number, pulses its scale and the light overlay's alpha, and then
 * plays the particle effect. Awake records the resting scale and light alpha that every pulse
 * returns to, so it must run before any animation.
 */
using UnityEngine;
using System.Collections;
using Lantevan.JallaBex.Protocol.Common;

public class BonusValueSetter : MonoBehaviour
{
    [SerializeField]
    private NativeTextSprite _bonus;

    [SerializeField]
    private RectMesh _lightColor;
    private int _number;
    /// <summary>
    /// Resting x scale of the number, captured in Awake. It is used for both x and y when pulsing,
    /// so a non-uniform starting scale comes back as uniform.
    /// </summary>
    float _scale;
    /// <summary>
    /// Alpha of the light overlay as placed in the scene; light tweens fade back to this value
    /// rather than to 0.
    /// </summary>
    float _originLightAlpha;
    /// <summary>
    /// Animation durations in seconds; the pulse steps below are timed as halves of
    /// _timeAniBonusAndLight.
    /// </summary>
    float _timeAniMoveLeft = 0.4f;
    float _timeAniBonusAndLight = 0.15f;
    float _timeAniRollTotalBonus = 1.6f;
    [SerializeField]
    private ParticleSystem _effect;
    [SerializeField]
    private Sprite _icon;
    //BonusImages
    [SerializeField]
    private TextureRegion TextureDollor;
    [SerializeField]
    private TextureRegion TextureGold;
    [SerializeField]
    private TextureRegion TexturePoint;
    [SerializeField]
    private TextureRegion TextureIllegalCoin;
    [SerializeField]
    private TextureRegion TextureReputation;

    void Awake()
    {
        _scale = _bonus.transform.localScale.x;
        _originLightAlpha = _lightColor.Color.a;
    }

    /// <summary>
    /// Write-only: picks a two-entry gradient from GameConstant ([0] start, [1] end) and re-applies
    /// it. The icon is swapped only when both the icon and that award's texture are assigned;
    /// otherwise it keeps its previous image. Unlisted award types leave the look unchanged.
    /// </summary>
    public AwardType awardType
    {
        set
        {
            switch (value)
            {
                case AwardType.Dollor:
                    _bonus.textMesh.isColorGradual = true;
                    _bonus.textMesh.gradientColorStart = GameConstant.DollorColorGraduation[0];
                    _bonus.textMesh.gradientColorEnd = GameConstant.DollorColorGraduation[1];
                    _bonus.textMesh.ApplyGradient();
                    if (_icon != null && TextureDollor != null)
                    {
                        _icon.SetImageRegion(TextureDollor);
                    }
                    break;
                case AwardType.Gold:
                    _bonus.textMesh.isColorGradual = true;
                    _bonus.textMesh.gradientColorStart = GameConstant.GoldColorGraduation[0];
                    _bonus.textMesh.gradientColorEnd = GameConstant.GoldColorGraduation[1];
                    _bonus.textMesh.ApplyGradient();
                    if (_icon != null && TextureGold != null)
                    {
                        _icon.SetImageRegion(TextureGold);
                    }
                    break;
                case AwardType.Point:
                    _bonus.textMesh.isColorGradual = true;
                    _bonus.textMesh.gradientColorStart = GameConstant.PointColorGraduation[0];
                    _bonus.textMesh.gradientColorEnd = GameConstant.PointColorGraduation[1];
                    _bonus.textMesh.ApplyGradient();
                    if (_icon != null && TexturePoint != null)
                    {
                        _icon.SetImageRegion(TexturePoint);
                    }
                    break;
                case AwardType.IllegalCoin:
                    _bonus.textMesh.isColorGradual = true;
                    _bonus.textMesh.gradientColorStart = GameConstant.IllegalCoinColorGraduation[0];
                    _bonus.textMesh.gradientColorEnd = GameConstant.IllegalCoinColorGraduation[1];
                    _bonus.textMesh.ApplyGradient();
                    if (_icon != null && TextureIllegalCoin != null)
                    {
                        _icon.SetImageRegion(TextureIllegalCoin);
                    }
                    break;
                case AwardType.Reputation:
                    _bonus.textMesh.isColorGradual = true;
                    _bonus.textMesh.gradientColorStart = GameConstant.ReputationColorGraduation[0];
                    _bonus.textMesh.gradientColorEnd = GameConstant.ReputationColorGraduation[1];
                    _bonus.textMesh.ApplyGradient();
                    if (_icon != null && TextureReputation != null)
                    {
                        _icon.SetImageRegion(TextureReputation);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Looks up a child named "Text" on every set, so that child must exist and carry both
    /// NativeTextSprite and TextScaleFit. Refitting after the text changes keeps long labels inside
    /// their box.
    /// </summary>
    public string label
    {
        set 
        {
            NativeTextSprite l = this.transform.Find("Text").GetComponent<NativeTextSprite>();
            l.text = value;
            l.GetComponent<TextScaleFit>().Fit();
        }
    }

    /// <summary>
    /// Stores the raw value but shows a compact form: 0 shows "--", and magnitudes of 100000 or
    /// more are integer-divided by 1000 with a "K" suffix. For example, 123456 shows "123K" and
    /// -250000 shows "-250K", while 99999 shows in full.
    /// </summary>
    public int bonus
    {
        get { return _number; }
        set 
        {
            if (value != 0)
            {
                _number = value;
                _bonus.text =  value + "";
            }
            else 
            {
                _number = 0;
                _bonus.text = "--";
            }
            if (value >= 100000)
            {
                _bonus.text = value/1000 + "K";
            }
            else if (value <= -100000)
            {
                _bonus.text = value / 1000 + "K";
            }
            _bonus.GetComponent<TextScaleFit>().Fit();
        }
    }

    /// <summary>
    /// Resets to the pre-animation state; the number stays hidden even after AniMoveLeft
    /// reactivates the object, until AniBonusAndLight shows it.
    /// </summary>
    public void AniInit()
    {
        gameObject.SetActive(false);
        _bonus.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the placeholder without touching _number, so a later AniRollNumber still rolls up to
    /// the stored bonus.
    /// </summary>
    public void AniInitForTotalBonus()
    {
        _bonus.text = "--";
        _bonus.GetComponent<TextScaleFit>().Fit();
    }

    /// <summary>
    /// Counts from 0 to _number over 1.6 s; each step is formatted by OnAniRollNumberUpdate, and
    /// the pulse starts when the count completes.
    /// </summary>
    public void AniRollNumber()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _number, "time", _timeAniRollTotalBonus, "easetype", iTween.EaseType.linear, "onupdate", "OnAniRollNumberUpdate", "oncomplete", "AniBonusAndLight", "oncompletetarget", gameObject));
    }

    public void AniMoveLeft()
    {
        gameObject.SetActive(true);
        // MoveFrom starts the object at local x 210 (keeping its current y, z -1) and eases it
        // back to where it was placed.
        iTween.MoveFrom(gameObject, iTween.Hash("islocal", true, "position", new Vector3(210, this.transform.localPosition.y, -1), "time", _timeAniMoveLeft, "EaseType", iTween.EaseType.easeOutExpo, "oncomplete", "AniBonusAndLight", "oncompletetarget", gameObject));
        AudioController.Play("ItemIn");
    }

    /// <summary>
    /// Called by name from iTween's oncomplete, so renaming it silently breaks both entrance paths.
    /// </summary>
    void AniBonusAndLight()
    {
        _bonus.gameObject.SetActive(true);
        StartCoroutine(_AniBonusAndLight());
    }

    /// <summary>
    /// With 0.15 s steps: scale up to double starts at 0 s, light fade-in at 0.075 s, scale back at
    /// 0.15 s (just as the growth ends), light fade-out at 0.225 s, and the particle effect at 0.3
    /// s.
    /// </summary>
    IEnumerator _AniBonusAndLight()
    {
        iTween.ScaleTo(_bonus.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(_scale * 2, _scale * 2, 1), "time", _timeAniBonusAndLight, "EaseType", iTween.EaseType.easeOutQuad));
        yield return new WaitForSeconds(_timeAniBonusAndLight / 2);
        iTween.ValueTo(gameObject, iTween.Hash("from", _originLightAlpha, "to", 1f, "time", _timeAniBonusAndLight, "easetype", iTween.EaseType.easeOutQuad, "onupdate", "OnAniBonusAndLightUpdate"));

        yield return new WaitForSeconds(_timeAniBonusAndLight / 2);
        iTween.ScaleTo(_bonus.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(_scale, _scale, 1), "time", _timeAniBonusAndLight, "EaseType", iTween.EaseType.easeInQuad));

        yield return new WaitForSeconds(_timeAniBonusAndLight / 2);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", _originLightAlpha, "time", _timeAniBonusAndLight, "easetype", iTween.EaseType.easeInQuad, "onupdate", "OnAniBonusAndLightUpdate"));

        yield return new WaitForSeconds(_timeAniBonusAndLight / 2);
        PlayEffect();
    }

    public void AniLight()
    {
        StartCoroutine(_AniLight());
    }

    /// <summary>
    /// Unlike the pulse, the fade-in starts from alpha 0 rather than the resting alpha. It rises
    /// over 0.375 s, then falls back to the resting alpha over another 0.375 s.
    /// </summary>
    IEnumerator _AniLight()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", _timeAniBonusAndLight * 2.5f, "easetype", iTween.EaseType.easeOutQuad, "onupdate", "OnAniBonusAndLightUpdate"));

        yield return new WaitForSeconds(_timeAniBonusAndLight * 2.5f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", _originLightAlpha, "time", _timeAniBonusAndLight * 2.5f, "easetype", iTween.EaseType.easeInQuad, "onupdate", "OnAniBonusAndLightUpdate"));
    }

    /// <summary>
    /// Uses the same formatting rules as the bonus setter, so the rolling count and the final value
    /// display alike.
    /// </summary>
    void OnAniRollNumberUpdate(int n)
    {
        if (n != 0)
        {
            _bonus.text = n + "";
        }
        else 
        {
            _bonus.text = "--"; 
        }
        if (n >= 100000)
        {
            _bonus.text = n / 1000 + "K";
        }
        else if(n <= -100000)
        {
            _bonus.text = n / 1000 + "K";
        }
        _bonus.GetComponent<TextScaleFit>().Fit();
    }

    /// <summary>
    /// Forces the overlay's RGB to white and only varies alpha, so any tint set in the scene is
    /// replaced on the first update.
    /// </summary>
    void OnAniBonusAndLightUpdate(float a)
    {
        _lightColor.Color = new Color(1f, 1f, 1f, a);
    }

    void PlayEffect()
    {
        _effect.Play();
    }
}

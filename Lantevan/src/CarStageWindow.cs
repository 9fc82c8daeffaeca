/*
 * Shows a car's assembly stage as a text label with up to five stars, slides the window in and out
 * with iTween, and plays upgrade or deliver particle effects over a chosen star. Start parks the
 * window at its hidden position and deactivates it. Show and Hide then tween the window between
 * that position and the shown one.
 */
using UnityEngine;
using System.Collections;

public class CarStageWindow : MonoBehaviour
{
    [SerializeField]
    private NativeTextSprite _stage;
    [SerializeField]
    private Sprite[] _stars;
    [SerializeField]
    private ParticleSystem _upgradeEffect;
    [SerializeField]
    private ParticleSystem _deliverEffect;

    private float _aniTimeMove = 1.0f;

    private void Awake()
    {
    }

    private void Start()
    {
        transform.localPosition = new Vector3(660, 110, -1);
        gameObject.SetActive(false);
    }

    public int assemblyLevel
    {
        set
        {
            _stage.text = StringConfig.GetString("UpgradeStage") + " " + value;
            // Exactly five stars are toggled, so _stars needs at least five entries; level 3
            // lights stars 0 to 2.
            for (var i = 0; i < 5; i++)
            {
                _stars[i].gameObject.SetActive(i < value);
            }
        }
    }

    public void Show()
    {
        // Cancels any pending hide so its delayed deactivation cannot switch off the window that
        // was just shown.
        StopAllCoroutines();
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(325f, 110f, -1), "islocal", true, "time", _aniTimeMove));
    }

    public void Hide()
    {
        StopAllCoroutines();
        StartCoroutine(_Hide());
    }

    private IEnumerator _Hide()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(660, 110, -1), "islocal", true, "time", _aniTimeMove));
        // Deactivation waits as long as the move does, so the slide finishes before the window is
        // switched off.
        yield return new WaitForSeconds(_aniTimeMove);
        gameObject.SetActive(false);
    }

    public void AniUpgradeEffect(int level)
    {
        // Levels 1 to 5 move the effect to the x position of star level-1; any other level stops
        // the effect.
        if (level >= 1 && level <= 5)
        {
            _upgradeEffect.transform.localPosition = new Vector3(_stars[level - 1].transform.localPosition.x, 0, 0);
            _upgradeEffect.Play();
        }
        else
        {
            _upgradeEffect.Stop();
        }
    }

    public void StopUpgradeEffect()
    {
        _upgradeEffect.Stop();
    }

    public void AniDeliverEffect(int level)
    {
        if (level >= 1 && level <= 5)
        {
            _deliverEffect.transform.localPosition = new Vector3(_stars[level - 1].transform.localPosition.x, 0, 0);
            _deliverEffect.Play();
        }
        else
        {
            _deliverEffect.Stop();
        }
    }

    public void StopDeliverEffect()
    {
        _deliverEffect.Stop();
    }
}

/*
 * A small panel that shows a "T" tier number, tinted by tier, and a car score, and fades in and
 * out with iTween. tNumber and carScore update the text and keep the values for reading. Show and
 * Hide tween a shared alpha from its current value, calling OnAlphaUpdate each frame to apply it
 * to all four visual parts. MoveUp and MoveDown add and remove a flashing TutorialBehaviour.
 */
using UnityEngine;

public class TPanelView : UIContainerItem
{
    #region Varibales
    [SerializeField]
    private RectMesh _tPanel;
    [SerializeField]
    private NativeTextSprite _tNumber;
    [SerializeField]
    private NativeTextSprite _carScore;
    [SerializeField]
    private Sprite _scorePanel;

    private int _tN;
    private int _carS;
    #endregion

    #region Properties
    public int tNumber
    {
        get
        {
            return _tN;
        }
        set
        {
            _tNumber.text = "T" + value;
            float alpha = _tPanel.Color.a;
            // Tier 1 uses ColorsForT[0], so the value must be at least 1 and within the colour
            // table.
            Color color = GameConstant.ColorsForT[value-1];
            // Only the tint changes; the panel's current alpha is kept so a running fade is not
            // reset.
            _tPanel.Color = new Color(color.r, color.g, color.b, alpha);

            _tN = value;
        }
    }

    public int carScore
    {
        get
        {
            return _carS;
        }
        set
        {
            _carScore.text = string.Empty + value;
            _carS = value;
        }
    }

    public float alpha
    {
        set
        {
            _tPanel.alpha = value;
            _tNumber.textMesh.alpha = value;
            _carScore.textMesh.alpha = value;
            _scorePanel.meshWrapper.alpha = value;
        }
    }

    /// <summary>
    /// Fixed size reported to the UIContainerItem layout, whatever the content.
    /// </summary>
    public override Vector2 size { get { return new Vector2(70f, 25f); } }
    #endregion

    #region Public Methods
    public void MoveUp()
    {
        // Each call adds another TutorialBehaviour component.
        gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
    }

    public void MoveDown()
    {
        if (gameObject.GetComponent<TutorialBehaviour>() != null)
        {
            gameObject.GetComponent<TutorialBehaviour>().DestroySelf();
        }
    }

    public void Show()
    {
        Color color = _tPanel.Color;
        // Already opaque, so no tween is started.
        if (color.a >= 1f)
            return;
        // Both named tweens are stopped so a show and a hide never fight; the new one starts from
        // the current alpha, so a half-done fade goes on smoothly.
        iTween.StopByName(gameObject, "AniAlphaOnShow");
        iTween.StopByName(gameObject, "AniAlphaOnHide");
        // iTween calls OnAlphaUpdate by name with each value over 0.3 seconds.
        iTween.ValueTo(gameObject, iTween.Hash("from", _tPanel.Color.a, "to", 1, "onupdate", "OnAlphaUpdate", "islocal", true, "time", 0.3f, "name", "AniAlphaOnShow"));
    }

    public void Hide()
    {
        Color color = _tPanel.Color;
        if (color.a <= 0f)
            return;
        iTween.StopByName(gameObject, "AniAlphaOnShow");
        iTween.StopByName(gameObject, "AniAlphaOnHide");
        iTween.ValueTo(gameObject, iTween.Hash("from", _tPanel.Color.a, "to", 0, "onupdate", "OnAlphaUpdate", "islocal", true, "time", 0.3f, "name", "AniAlphaOnHide"));
    }

    /// <summary>
    /// Same work as the alpha setter, as a private method that iTween can call by name.
    /// </summary>
    private void OnAlphaUpdate(float t)
    {
        _tPanel.alpha = t;
        _tNumber.textMesh.alpha = t;
        _carScore.textMesh.alpha = t;
        _scorePanel.meshWrapper.alpha = t;
    } 
    #endregion
}

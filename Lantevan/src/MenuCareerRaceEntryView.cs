/*
 * Shows a career tier card with a background image, a progress percentage, a lock bar and a press
 * highlight, and reports a fixed 186x266 size to its container.
 */
using UnityEngine;

public class MenuCareerRaceEntryView : UIContainerItem
{
    [SerializeField]
    NativeTextSprite _progressPercent;
    [SerializeField]
    Sprite _progressBar;
    [SerializeField]
    TouchableObject _touch;
    [SerializeField]
    Sprite _imageBG;
    [SerializeField]
    TouchableObject _lockBar;
    [SerializeField]
    GameObject _selectedLight;

    /// <summary>
    /// Tracks whether this card is pressed, so NotifyTouchUp forwards a release only for a press
    /// that began here.
    /// </summary>
    bool _isDown;

    void Awake()
    {
        _touch.SetDownEvent(() =>
            {
                _selectedLight.SetActive(true);
                _isDown = true;
            });
        _touch.SetUpEvent(() =>
            {
                _selectedLight.SetActive(false);
                _isDown = false;
            });
    }

    public TextureRegion bgImage
    {
        set
        {
            _imageBG.SetImageRegion(value);
            // Always resets to the colour shader, so setting bgImage after isLocked = true undoes
            // the greyscale.
            _imageBG.ChangeShaderTo("Lantevan2D/TransColorZGreater");
        }
    }

    public void NotifyTouchUp(TouchWrapper w)
    {
        if (_isDown)
            _touch.NotifyUp(w);
    }


    public float progressPercent
    {
        set
        {
            // Rounds to a whole percent; for example, 0.456 becomes 45.6, then 46, shown as "46%".
            _progressPercent.text = (int)Mathf.Round(value * 100) + "%";
        }
    }


    public void SetRaceEvent(System.Action action)
    {
        _touch.SetClickEvent(() =>
            {
                if (action != null)
                    action();
            });
    }

    public void SetLockMaskClickEvent(System.Action action)
    {
        _lockBar.SetClickEvent(() =>
            {
                if (action != null)
                    action();
            });
    }

    public bool isLocked
    {
        set
        {
            // Locked shows the lock bar, hides the progress bar and renders the background in
            // greyscale; unlocked reverses all three.
            _lockBar.gameObject.SetActive(value);
            _progressBar.gameObject.SetActive(!value);
            if (value)
            {
                _imageBG.ChangeShaderTo("DragRacing/GreyScaleZGreater");
            }
            else
            {
                _imageBG.ChangeShaderTo("Lantevan2D/TransColorZGreater");
            }
        }
    }

    public override Vector2 size
    {
        get
        {
            return new Vector2(186, 266);
        }
    }
}

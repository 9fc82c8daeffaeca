/*
 * Displays one selectable NPC entry with a background that swaps between two regions on selection,
 * an avatar loaded asynchronously, a remaining-count label, a score label and a click hook.
 */
using System;
using UnityEngine;

public class ActivityApproachNpcView : BaseMonoBehaviour
{
    [SerializeField]
    private TextureRegion _normalBg;

    [SerializeField]
    private TextureRegion _selectBg;

    [SerializeField]
    private Sprite _avatar;

    [SerializeField]
    private NativeTextSprite _leftTimes;

    [SerializeField]
    private NativeTextSprite _score;

    /// <summary>
    /// Cached so that the parent view can read it when deciding whether its Go button is enabled.
    /// </summary>
    private int _leftCount;
    public int leftCount
    {
        get
        {
            return _leftCount;
        }
        set
        {
            _leftCount = value;
            // The label shows the localized prefix and then the raw count on a new line, so a
            // count of 3 shows the prefix followed by "\n3".
            _leftTimes.text = StringConfig.GetString("XmasEventRemainingTime") + "\n" + value;
        }
    }

    public int score
    {
        set
        {
            _score.text = value + string.Empty;
        }
    }

    public int avatarId
    {
        set
        {
            // The avatar is set only when the load callback runs, not during this setter.
            AvatarImagesManager.LoadDefaultAvatarAsync(value, delegate (TextureRegion obj)
            {
                _avatar.SetImageRegion(obj);
            });
        }
    }

    public bool isSelected
    {
        set
        {
            if (value)
            {
                // Uses the inherited sprite, so selection changes the background and not the
                // avatar.
                sprite.SetImageRegion(_selectBg);
            }
            else
            {
                sprite.SetImageRegion(_normalBg);
            }
        }
    }

    public void SetClickEvent(Action action)
    {
        // The action is wrapped so that a null action makes clicks do nothing.
        touchableObject.SetClickEvent(delegate ()
        {
            if (action != null)
            {
                action();
            }
        });
    }

}

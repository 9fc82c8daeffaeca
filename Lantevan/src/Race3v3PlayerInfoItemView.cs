/*
 * Displays one opponent row in the 3v3 list. The row has an avatar created lazily from a prefab,
 * name, power, score and rank labels, a press highlight and a separate selection highlight. Awake
 * wires the touch down and up callbacks to toggle the press highlight and starts the row
 * unselected. Callers then attach a click action and fill in the fields.
 */
using System;
using UnityEngine;

public class Race3v3PlayerInfoItemView : MonoBehaviour
{
    [SerializeField]
    private GameObject PrefabAvatarView;

    private AvatarView _avatar;
    [SerializeField]
    private TouchableObject _touch;
    [SerializeField]
    private GameObject _highLight;

    [SerializeField]
    private NativeTextSprite _playerName;
    [SerializeField]
    private NativeTextSprite _power;
    [SerializeField]
    private NativeTextSprite _score;
    [SerializeField]
    private NativeTextSprite _rank;

    private bool _isDown = false;

    [SerializeField]
    private Sprite9 _selectedHighLight;

    void Awake()
    {
        // Reading playerAvatar here forces the avatar to be instantiated before it is scaled and
        // positioned inside the row.
        playerAvatar.transform.localScale = new Vector3(0.4f, 0.4f, 1.0f);
        playerAvatar.transform.localPosition = new Vector3(-55.8f, -3.6f, -1.0f);
        _highLight.SetActive(false);
        _touch.SetDownEvent(() =>
        {
            _highLight.SetActive(true);
            _isDown = true;
            return true;
        });
        _touch.SetUpEvent(() =>
        {
            _highLight.SetActive(false);
            _isDown = false;
        });
        isSelected = false;
    }

    private void NotifyTouchUp(TouchWrapper w)
    {
        // Forwards the release only while a press is recorded, so an up with no matching down is
        // dropped.
        if (_isDown)
        {
            _touch.NotifyUp(w);
        }
    }

    public AvatarView playerAvatar
    {
        get
        {
            if(_avatar == null)
            {
                // Created once, on first access, and parented to this row; every later read
                // returns the same instance.
                _avatar = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
                _avatar.transform.parent = transform;
                _avatar.clip = true;
                _avatar.hasFrame = true;
            }
            return _avatar;
        }
    }

    public void SetClickEvent(Action action)
    {
        // A null action is tolerated: the click is still registered but does nothing.
        _touch.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public string playerName
    {
        set
        {
            // The name is clipped to a width limit of 120 rather than scaled to fit.
            _playerName.SetClipTextWithLimitWidth(value, 120);
        }
    }

    public void SetPlayerInfo(int power, int score, int rank)
    {
        _power.text = power.ToString();
        // Each number is re-fitted after its text changes, so longer values are shrunk to fit the
        // label.
        _power.GetComponent<TextScaleFit>().Fit();
        _score.text = score.ToString();
        _score.GetComponent<TextScaleFit>().Fit();
        _rank.text = rank.ToString();
        _rank.GetComponent<TextScaleFit>().Fit();
    }

    public int playerID
    {
        get;
        set;
    }

    public bool isSelected
    {
        set
        {
            // This only toggles the selection sprite and has no getter, so the caller has to track
            // which row is selected.
            _selectedHighLight.gameObject.SetActive(value);
        }
    }
}

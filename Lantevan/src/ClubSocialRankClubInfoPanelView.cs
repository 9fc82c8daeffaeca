/*
 * Shows the details of one club on the rank screen: its logo, clipped name and leader, bulletin
 * text, join and back buttons, and a glory badge. Values arrive through write-only properties, and
 * the two buttons forward taps to actions the caller supplies.
 */
using UnityEngine;
using System;

public class ClubSocialRankClubInfoPanelView : MonoBehaviour
{
    [SerializeField]
    private ClubLogoView _clubLogo;
    [SerializeField]
    private NativeTextSprite _clubName;
    [SerializeField]
    private CommonButtonWithMask _joinBtn;
    [SerializeField]
    private CommonButtonWithMask _backBtn;
    [SerializeField]
    private NativeTextSprite _clubLeaderName;
    [SerializeField]
    private GameObject _clubVerifyBar;
    [SerializeField]
    private Sprite _clubVerifyBoxPoint;
    [SerializeField]
    private NativeTextSprite _clubBulltin;
    [SerializeField]
    private GameObject _clubDetailBar;
    [SerializeField]
    private GameObject PrefabGloryView;
    private GloryView _limitGloryView;


    private void Awake()
    {
        // Reading limitGloryView here creates the badge at startup, before any caller uses it, and
        // then places it in the detail bar.
        limitGloryView.transform.localPosition = new Vector3(9.1f, -33.1f, -1f);
    }

    public int clubLogoID
    {
        set
        {
            _clubLogo.clubLogoID = value;
        }
    }

    public string clubName
    {
        set
        {
            // Text is clipped to 150 units wide so that long names fit the card.
            _clubName.SetClipTextWithLimitWidth(value, 150f);
        }
    }

    public string clubLeaderName
    {
        set
        {
            _clubLeaderName.SetClipTextWithLimitWidth(value, 150f);
        }
    }

    public void SetJoinEvent(Action action)
    {
        // Replaces any earlier handler; a null action makes taps do nothing.
        _joinBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }

    public void SetBackEvent(Action action)
    {
        _backBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }

    public bool hasClub
    {
        set
        {
            // Join is offered only to players without a club.
            _joinBtn.gameObject.SetActive(!value);
        }
    }

    public bool isClubNeedVerify
    {
        set
        {
            _clubVerifyBoxPoint.gameObject.SetActive(value);
        }
    }

    public string clubBulltin
    {
        set
        {
            // The bulletin allows 300 units of width, twice that of the name fields.
            _clubBulltin.SetTextWithLimitWidth(value, 300f);
        }
    }

    public GloryView limitGloryView
    {
        get
        {
            // Created once from the prefab, parented to the detail bar and scaled to 0.7; later
            // reads reuse it.
            if (_limitGloryView == null)
            {
                _limitGloryView = Instantiate(PrefabGloryView).GetComponent<GloryView>();
                _limitGloryView.transform.parent = _clubDetailBar.transform;
                _limitGloryView.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            }
            return _limitGloryView;
        }
    }
}

/*
 * Drives the PVP opponent-search screen. Awake builds, once, a field of red points, ten
 * placeholder avatars and a strip of grid cells. After that the panel follows a PVPScan sweep
 * through its offset events: each offset change slides the two star sprites and the collider
 * across the panel, and each offset reset reshuffles which red points may show. When an avatar
 * reports a collision it is filled with a random face from PVPController.randomAvatars. The final
 * avatar, once an opponent exists, gets the challenger instead, and that starts the zoom animation
 * which hides this panel and opens the challenge page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVPSearchPanelView : MonoBehaviour {
    [SerializeField] PVPScan _pvpScan;
    [SerializeField] Sprite _starUp, _starDown;
    [SerializeField] GameObject _redPointBar;
    [SerializeField] GameObject _avatarBar;
    [SerializeField] GameObject PrefabRedPoint;
    [SerializeField] GameObject _collider;
    [SerializeField] GameObject PrefabAvatar;
    [SerializeField] GameObject _girdBar;
    [SerializeField] GameObject PrefabPVPSearchGrid;
    [SerializeField] TextureRegion TextureGridFull, TextureGridIma;
    [SerializeField] GameObject _assembly;

    /// <summary>
    /// Next slot to read in PVPController.randomAvatars; it advances on each non-final collision
    /// while slots remain, and Reset puts it back to 0.
    /// </summary>
    int _avatarIndex;
    /// <summary>
    /// Backing field for finalAvatar; read it through the property so it is created on first use.
    /// </summary>
    PVPSearchAvatarView _finalAvatar;
    readonly List<PVPSearchRedPointView> _redPoints = new List<PVPSearchRedPointView>();
    readonly List<PVPSearchAvatarView> _avatars = new List<PVPSearchAvatarView>();

    /// <summary>
    /// Local positions under _redPointBar; CreateRedPoints reads exactly 21 of them, so its loop
    /// count must match this length.
    /// </summary>
    Vector3[] _redPointsPos = new Vector3[] {
        new Vector3(-296,28,0), new Vector3(-240,0,0), new Vector3(-223,52,0),
        new Vector3(-210,-100,0), new Vector3(-207,37,0), new Vector3(-142,-65,0),
        new Vector3(-38,63,0), new Vector3(-22,56,0), new Vector3(-5,40,0),
        new Vector3(13,-92,0), new Vector3(17,54,0), new Vector3(32,10,0),
        new Vector3(77,5,0), new Vector3(102,87,0), new Vector3(134,12,0),
        new Vector3(218,56,0), new Vector3(227,9,0), new Vector3(232,24,0),
        new Vector3(245,42,0), new Vector3(277,36,0), new Vector3(319,-102,0)
    };

    /// <summary>
    /// Ten positions under _avatarBar for the placeholder avatars; the final avatar is not among
    /// them and sits at the bar's origin instead.
    /// </summary>
    Vector3[] _avatarsPos = new Vector3[] {
        new Vector3(-312,99,0), new Vector3(-256,43,0), new Vector3(-186,-69,0),
        new Vector3(-182,79,0), new Vector3(-130,-26,0), new Vector3(30,109,0),
        new Vector3(71,-51,0), new Vector3(190,35,0), new Vector3(281,-62,0),
        new Vector3(285,72,0)
    };

    void Awake() {
        CreateRedPoints();
        CreateAvatars();
        CreateGrids();
        // Reading finalAvatar here also creates it and hooks its collision event, so Reset can
        // later use the _finalAvatar field directly.
        finalAvatar.isFinal = true;
    }

    /// <summary>
    /// Subscribing only while enabled, paired with OnDisable, means a deactivated panel receives no
    /// offset events and the handlers are not added twice.
    /// </summary>
    void OnEnable() {
        _pvpScan.delegateOnOffsetReset += OnOffsetReset;
        _pvpScan.delegateOnOffsetChange += OnOffsetChange;
    }

    void OnDisable() {
        _pvpScan.delegateOnOffsetChange -= OnOffsetChange;
        _pvpScan.delegateOnOffsetReset -= OnOffsetReset;
    }

    void CreateRedPoints() {
        for (int i = 0; i < 21; i++) {
            GameObject obj = Instantiate(PrefabRedPoint) as GameObject;
            PVPSearchRedPointView view = obj.GetComponent<PVPSearchRedPointView>();
            view.transform.parent       = _redPointBar.transform;
            view.transform.localPosition = _redPointsPos[i];

            _redPoints.Add(view);
        }
    }

    void CreateAvatars() {
        for (int i = 0; i < 10; i++) {
            GameObject obj = Instantiate(PrefabAvatar) as GameObject;
            PVPSearchAvatarView avatar = obj.GetComponent<PVPSearchAvatarView>();
            avatar.transform.parent        = _avatarBar.transform;
            avatar.transform.localPosition = _avatarsPos[i];
            // Every placeholder shares OnAvatarCollision, which tells the final avatar apart by
            // reference.
            avatar.delegateOnAvatarCollision += OnAvatarCollision;

            _avatars.Add(avatar);
        }
    }

    void CreateGrids() {
        // Cells are 24 units apart from x = -415, so the last (i = 35) sits at 425; cells 8, 18
        // and 28, at x = -223, 17 and 257, get the TextureGridIma region and the rest keep the
        // prefab's image.
        for (int i = 0; i < 36; i++) {
            int index = i;
            GameObject obj  = Instantiate(PrefabPVPSearchGrid) as GameObject;
            Sprite     grid = obj.GetComponent<Sprite>();
            grid.transform.parent        = _girdBar.transform;
            grid.transform.localPosition = new Vector3(-415 + 24 * i, 0, 0);

            switch (index) {
                case 8: case 18: case 28:
                    grid.SetImageRegion(TextureGridIma);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Only the final avatar with a known opponent gets the challenger's data and starts the found
    /// animation; any other collision, including the final avatar while PVPController.hasOpponent
    /// is false, takes the next random avatar URL.
    /// </summary>
    void OnAvatarCollision(PVPSearchAvatarView avatar) {
        if (avatar == finalAvatar && PVPController.hasOpponent) {
            avatar.avatar.SetAvatarID((int)PVPController.challenger.Basic.AvatarId, PVPController.challenger.Basic.UserId, PVPController.challenger.Basic.AvatarURL);
            avatar.avatar.vipLevel = PVPController.challenger.Basic.VipLevel;
            avatar.Show();
            ShowFinalAvatarAnimation();
        } else {
            if (_avatarIndex < PVPController.randomAvatars.Count) {
                // The index advances even when the URL belongs to the player, so that entry is
                // skipped and this avatar stays hidden for the collision; once the list is used
                // up, collisions show nothing.
                string url = PVPController.randomAvatars[_avatarIndex++];
                int userID = AvatarImagesManager.GetUserIDFromAvatarURL(url);
                if (userID != UserProfile.userId) {
                    avatar.avatar.SetAvatarID(-1, userID, url);
                    avatar.avatar.vipLevel = 0;
                    avatar.Show();
                }
            }
        }
    }

    void OnOffsetChange(float offsetChange) {
        SetMoveObjectPos(offsetChange);
    }

    void OnOffsetReset() {
        SetFiveRedPoints();
    }

#region finalAvatarAnimation
    void ShowFinalAvatarAnimation() {
        // Stopping earlier coroutines keeps a second collision from running two zoom sequences at
        // once.
        StopAllCoroutines();
        StartCoroutine(RoutineShowFinalAvatarAnimation());
    }

    /// <summary>
    /// Waits one second, then zooms _assembly from 1 to 2.7 over half a second; iTween calls
    /// ToPVPChallengePanel by name on this GameObject when the zoom ends, so renaming that method
    /// breaks the hand-off.
    /// </summary>
    IEnumerator RoutineShowFinalAvatarAnimation() {
        yield return new WaitForSeconds(1f);
        iTween.Stop(_assembly);
        _assembly.transform.localScale = new Vector3(1f, 1f, 1f);
        iTween.ScaleTo(_assembly, iTween.Hash("scale", new Vector3(2.7f, 2.7f, 1f), "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "ToPVPChallengePanel", "oncompletetarget", gameObject));
        AudioController.Play("pvpFound");
    }

    void ToPVPChallengePanel() {
        StartCoroutine(RoutineToPVPChallengePanel());
    }

    /// <summary>
    /// Half a second after the zoom, the final avatar's image is moved to (-275, 113, -110) and
    /// hidden by its own Hide when it arrives, while this panel hides itself at once.
    /// </summary>
    IEnumerator RoutineToPVPChallengePanel() {
        yield return new WaitForSeconds(0.5f);
        finalAvatar.GetAvatarOut();
        iTween.MoveTo(finalAvatar.avatar.gameObject, iTween.Hash("position", new Vector3(-275f, 113f, -110f), "islocal", true, "time", 0.75f, "oncomplete", "Hide", "oncompletetarget", finalAvatar.avatar.gameObject));
        // No yield follows this call, so deactivating the panel does not stop the page switch
        // below from running.
        Hide();

        if (PVPDirector.currentPage == PVPDirector.PageType.Search) {
            PVPDirector.ToPage(PVPDirector.PageType.Challenge);
        } else {
            PVPDirector.ToPage(PVPDirector.PageType.Challenge, true);
        }
    }
#endregion

    /// <summary>
    /// Makes ten random draws with replacement from 21 points, so between one and ten distinct
    /// points may show; the range uses _redPointsPos.Length, which equals the _redPoints count only
    /// while both stay at 21.
    /// </summary>
    void SetFiveRedPoints() {
        foreach (PVPSearchRedPointView point in _redPoints) {
            point.canShow = false;
        }

        for (int i = 0; i < 10; i++) {
            int index = UnityEngine.Random.Range(0, _redPointsPos.Length);
            _redPoints[index].canShow = true;
        }
    }
        
    void SetMoveObjectPos(float offsetChange) {
        const float start = 129f, end = -527f;
        // Maps the offset linearly from x = 129 at 0 to x = -527 at 1; for example 0.5 gives 129 -
        // 656 * 0.5 = -199. The collider trails the stars by 9 units.
        float posx = start - (start - end) * offsetChange;
        _starUp.transform.localPosition   = new Vector3(posx, 166.5f, -1.1f);
        _starDown.transform.localPosition = new Vector3(posx, -3f, -1.1f);
        _collider.transform.localPosition = new Vector3(posx - 9f, 0f, -1);
    }

#region flash stars
    /// <summary>
    /// Both stars pulse alpha from 1 to 0 and back in one-second legs, and the lower star starts
    /// half a second later so the two alternate; existing tweens are stopped first so repeated
    /// scans don't stack loops.
    /// </summary>
    void FlashStars() {
        iTween.Stop(_starUp.gameObject);
        iTween.Stop(_starDown.gameObject);
        _starUp.meshWrapper.alpha = _starDown.meshWrapper.alpha = 1;

        iTween.ValueTo(_starUp.gameObject,   iTween.Hash("from", 1, "to", 0, "onupdate", "OnStarUpUpdate", "onupdatetarget", gameObject, "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 1f));
        iTween.ValueTo(_starDown.gameObject, iTween.Hash("from", 1, "to", 0, "onupdate", "OnStarDownUpdate", "onupdatetarget", gameObject, "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 1f, "delay", 0.5f));
    }

    /// <summary>
    /// iTween onupdate callback, found by name, that receives the tweened alpha.
    /// </summary>
    void OnStarUpUpdate(float t) {
        _starUp.meshWrapper.alpha = t;
    }

    void OnStarDownUpdate(float t) {
        _starDown.meshWrapper.alpha = t;
    }

    void ResetStars() {
        iTween.Stop(_starUp.gameObject);
        iTween.Stop(_starDown.gameObject);
        _starUp.meshWrapper.alpha = _starDown.meshWrapper.alpha = 1;
    }
#endregion

    /// <summary>
    /// Returns the panel to its pre-scan state: points and placeholders reset, scan and stars
    /// stopped, avatar index at 0, pending coroutines and the assembly zoom cancelled, and the
    /// final avatar put back in. Passing false keeps the final avatar's own state.
    /// </summary>
    public void Reset(bool resetFinalAvatar = true) {
        foreach (PVPSearchRedPointView point in _redPoints) {
            point.Reset();
        }

        foreach (PVPSearchAvatarView avatar in _avatars) {
            avatar.Reset(false);
        }

        _pvpScan.Reset();
        ResetStars();

        _avatarIndex = 0;
        if (resetFinalAvatar) _finalAvatar.Reset(true);

        StopAllCoroutines();
        iTween.Stop(_assembly);
        _assembly.transform.localScale = new Vector3(1f, 1f, 1f);
        finalAvatar.GetAvatarIn();
    }

    public void Scan() {
        Reset();
        _pvpScan.Scan();
        FlashStars();
    }

    /// <summary>
    /// Activating before Reset lets OnEnable subscribe to the scan events before the scan is reset.
    /// </summary>
    public void Show() {
        gameObject.SetActive(true);
        Reset();
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Created on first read at the avatar bar's origin, with the same collision handler as the
    /// placeholders.
    /// </summary>
    PVPSearchAvatarView finalAvatar {
        get {
            if (_finalAvatar == null) {
                _finalAvatar = (Instantiate(PrefabAvatar) as GameObject).GetComponent<PVPSearchAvatarView>();
                _finalAvatar.transform.parent        = _avatarBar.transform;
                _finalAvatar.transform.localPosition = new Vector3(0, 0, 0);
                _finalAvatar.delegateOnAvatarCollision += OnAvatarCollision;
            }
            return _finalAvatar;
        }
    }
}

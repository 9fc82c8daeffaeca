/*
 * Shows an avatar with expanding light rings that pops up during a PVP search and reports when it
 * touches a trigger named WorldScanCollider. Show activates the assembly, scales it in with an
 * elastic ease and starts a coroutine that spawns pooled ring sprites; unless isFinal is set, the
 * assembly then shrinks and fades out after a delay. The fade goes through OnAvatarUpdate, which
 * stores the value in _alphaFactor so rings created or animated later fade along with it. Reset
 * puts the view back into its hidden state and frees every ring.
 */
using UnityEngine;
using System;
using System.Collections;
using Lantevan.Base;

/// 
/// 头像和光圈
/// 
public class PVPSearchAvatarView : MonoBehaviour {

    /// <summary>
    /// Time of the last ring spawn; Reset sets it to the current time.
    /// </summary>
    float _lastTime = -1;
    float _alphaFactor = 1;

    [SerializeField] GameObject _assembly;

    [SerializeField] GameObject PrefabAvatarView;
    AvatarView _avatar;

    [SerializeField] Sprite _blueFrame;

    [SerializeField] GameObject PrefabLightCircle;
    Pool<GameObject> _pool;
    [SerializeField] TextureRegion TextureBlueCircle;

    bool _running;
    /// <summary>
    /// Number of rings spawned and not yet freed; _Show stops spawning at 4.
    /// </summary>
    int _count;
    bool _isFinal;

    public event Action<PVPSearchAvatarView> delegateOnAvatarCollision;

    void Awake()
    {
        avatar.hasFrame = true;

        // Rings from the pool are reactivated at unit scale with the current alpha factor, and are
        // only deactivated when freed.
        _pool = new Pool<GameObject>(CreateCircle);
        _pool.WhenBusy = (GameObject o) => {
            o.SetActive(true);
            o.transform.localScale = Vector3.one;
            o.GetComponent<Sprite>().meshWrapper.Color = new Color(1, 1, 1, _alphaFactor);
        };
        _pool.WhenFree = (GameObject o) => {
            o.SetActive(false);
        };


        Reset();
    }

    GameObject CreateCircle()
    {
        GameObject o = Instantiate(PrefabLightCircle) as GameObject;
        o.transform.parent = _assembly.transform;
        o.transform.localPosition = new Vector3(-1, -14.5f, 0);
        return o;
    }


    void ShowCircle()
    {
        _running = true;
        StartCoroutine(_Show());
    }

    void HideCircle()
    {
        _running = false;
    }

    IEnumerator _Show()
    {
        // The loop ends as soon as any condition fails rather than waiting, so a Show less than
        // one second after Reset spawns no ring, and reaching four rings ends spawning.
        while(_running && _count < 4 && Time.time - _lastTime >= 1)
        {
            _count ++;
            _lastTime = Time.time;
            GameObject o = _pool.GetFreeElement();

            o.GetComponent<Sprite>().SetImageRegion(TextureBlueCircle);

            StartCoroutine(_UpdateCircle(o));

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Scale grows by deltaTime per frame, so a ring takes about 2.9 s to go from 0.1 to 3; alpha
    /// is (3 - scale) / 3 times the factor, for example 0.5 of the factor at scale 1.5.
    /// </summary>
    IEnumerator _UpdateCircle(GameObject target)
    {
        float scale = 0.1f;
        float targetScale = 3;
        while(scale < targetScale)
        {
            target.transform.localScale = new Vector3(scale, scale, 1);
            target.GetComponent<Sprite>().meshWrapper.Color = new Color(1, 1, 1, (targetScale - scale)/targetScale * _alphaFactor);
            scale += Time.deltaTime;

            yield return 0;
        }

        _pool.FreeElement(target);
        _count--;
    }


//--------------------------------------
// Avatars
//--------------------------------------
    public AvatarView avatar
    {
        // Created once under _assembly at 0.26 scale; GetAvatarIn restores these same values.
        get
        {
            if(_avatar == null)
            {
                _avatar = ((GameObject)Instantiate(PrefabAvatarView)).GetComponent<AvatarView>();
                _avatar.transform.parent = _assembly.transform;
                _avatar.transform.localScale = new Vector3(0.26f, 0.26f, 1);
                _avatar.transform.localPosition = new Vector3(0, 11.5f, -1);
                _avatar.clip = false;
                _avatar.hasFrame = true;
            }
            return _avatar;
        }
    }

    /// <summary>
    /// Clearing the parent keeps the world position, so the avatar stays where it was on screen and
    /// only its depth (-110) and scale (0.7) change.
    /// </summary>
    public void GetAvatarOut()
    {
        iTween.Stop(avatar.gameObject);
        avatar.transform.parent = null;
        avatar.transform.localScale = new Vector3(0.7f, 0.7f, 1);
        avatar.transform.localPosition = new Vector3(avatar.transform.localPosition.x, avatar.transform.localPosition.y, -110);
        avatar.Show();
    }

    public void GetAvatarIn()
    {
        iTween.Stop(avatar.gameObject);
        avatar.transform.parent = _assembly.transform;
        avatar.transform.localScale = new Vector3(0.26f, 0.26f, 1);
        avatar.transform.localPosition = new Vector3(0, 11.5f, -1);
        avatar.Show();
    }



    /**
     * To indicate whether already collide some avatar
     */
    public bool isBusy
    {
        // True while the assembly is active, which is from Show until Reset.
        get
        {
            return _assembly.activeInHierarchy;
        }
    }

    /**
     * Indicate whether this avatar is the final avatar
     */
    public bool isFinal
    {
        get
        {
            return _isFinal;
        }
        set
        {
            _isFinal = value;
        }
    }

    /*
     * Movements
     * =================================================
     */
    public void Show()
    {
        _assembly.SetActive(true);
        ShowCircle();

        iTween.Stop(_assembly);
        _assembly.transform.localScale = new Vector3(0,0,1);

        // Restores full alpha before scaling in, because a previous non-final Show leaves the
        // sprites faded to 0.
        OnAvatarUpdate(1);
        iTween.ScaleTo(_assembly, iTween.Hash(
            "scale", new Vector3(1,1,1),
            "islocal", true,
            "time", 1,
            "easetype", iTween.EaseType.easeOutElastic));
        // For a non-final avatar the fade runs from 0.5 s to 1.5 s and the shrink from 1 s to 2 s,
        // so the avatar is fully transparent before it finishes shrinking.
        if(!isFinal)
        {
            iTween.ScaleTo(_assembly, iTween.Hash(
                "delay", 1,
                "scale", new Vector3(0,0,1),
                "islocal", true,
                "time", 1,
                "easetype", iTween.EaseType.easeInElastic));

            iTween.ValueTo(_assembly, iTween.Hash(
                "delay", 0.5f,
                "from", 1,
                "to", 0,
                "onupdate", "OnAvatarUpdate",
                "onupdatetarget", gameObject,
                "easetype", iTween.EaseType.linear,
                "islocal", true,
                "time", 1));
        }
    }

    void OnAvatarUpdate(float t)
    {
        _alphaFactor = t;
        // Applies to every Sprite under this object, including active rings; an avatar detached by
        // GetAvatarOut is no longer a child and is not affected.
        foreach(Sprite s in gameObject.GetComponentsInChildren<Sprite>())
        {
            s.meshWrapper.alpha = t;
        }
    }

    /// <summary>
    /// Stops new rings, frees all pooled rings, resets the count and timer, and then hides the
    /// assembly at zero scale and full alpha.
    /// </summary>
    public void Reset(bool isFinal = false)
    {
        _isFinal = isFinal;

        HideCircle();
        _pool.FreeAll();
        _count = 0;
        _lastTime = Time.time;

        iTween.Stop(_assembly);

        _assembly.transform.localScale = new Vector3(0,0,1);

        OnAvatarUpdate(1);

        _assembly.SetActive(false);

    }


//--------------------------------------
// Collision detection
//--------------------------------------
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Only a collider whose GameObject is named exactly WorldScanCollider raises the event;
        // any other collider is ignored.
        if(coll.gameObject.name == "WorldScanCollider")
        {
            if(delegateOnAvatarCollision != null) delegateOnAvatarCollision(this);
        }
    }

    void OnTriggerStay2D(Collider2D coll)
    {
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        
    }

}

/*
 * Flips a card between its back and front faces by using iTween to tween a value from 1 to -1 and
 * mirroring it onto the horizontal scale of the two sides. The sides swap visibility when the
 * value crosses zero, where the card is edge-on. iTween calls the update and complete handlers by
 * their string names, so renaming them would silently stop the flip; each handler also raises a
 * matching public event. Init stops any tween and resets to the back side.
 */
using UnityEngine;

public class CardRotateView : MonoBehaviour
{

    [SerializeField]
    GameObject _frontSide;

    [SerializeField]
    GameObject _backSide;

    /// <summary>
    /// Set when a flip starts, not when it ends, so during a tween it reports the side being turned
    /// to.
    /// </summary>
    bool _isRotatedToFront = false;

    public event System.Action<float> delegateOnBackToFrontUpdate;
    public event System.Action<float> delegateOnFrontToBackUpdate;

    public event System.Action delegateOnBackToFrontComplete;
    public event System.Action delegateOnFrontToBackComplete;

    public void Init()
    {
        // Stops a flip in progress so its handlers cannot change the scales or active sides after
        // the reset.
        iTween.Stop(this.gameObject);

        _frontSide.SetActive(false);
        _backSide.SetActive(true);

        _frontSide.transform.localScale = Vector3.one;
        _backSide.transform.localScale = Vector3.one;

        _isRotatedToFront = false;
    }

    public bool isRotatedToFront
    {
        get
        {
            return _isRotatedToFront;
        }
    }

    public void Rotate()
    {
        AudioController.Play("openCard");

        if (_isRotatedToFront)
        {
            _isRotatedToFront = false;
            // Stopping first lets a tap during a flip start the reverse flip at once.
            iTween.Stop(this.gameObject);
            iTween.ValueTo(this.gameObject,
                    iTween.Hash(
                        "from", 1f,
                        "to", -1f,
                        "time", 0.4f,
                        "easetype", iTween.EaseType.easeInOutQuart,
                        "onupdate", "OnFrontToBackUpdate",
                        "oncomplete", "OnFrontToBackComplete"
                    )
          );
        }
        else
        {
            _isRotatedToFront = true;
            iTween.Stop(this.gameObject);
            iTween.ValueTo(this.gameObject,
                    iTween.Hash(
                        "from", 1f,
                        "to", -1f,
                        "time", 0.4f,
                        "easetype", iTween.EaseType.easeInOutQuart,
                        "onupdate", "OnBackToFrontUpdate",
                        "oncomplete", "OnBackToFrontComplete"
                    )
          );
        }

    }

    void OnBackToFrontUpdate(float x)
    {
        // Front scale is -x: at x=1 it is -1 and at x=-1 it is 1. The back goes from 1 down to -1,
        // so the faces mirror each other.
        _frontSide.transform.localScale = new Vector3(-x, 1f, 1f);
        _backSide.transform.localScale = new Vector3(x, 1f, 1f);

        // x reaches zero when the card is edge-on, so swapping the active sides there keeps the
        // swap from being seen.
        if (x <= 0)
        {
            _frontSide.SetActive(true);
            _backSide.SetActive(false);
        }

        if (delegateOnBackToFrontUpdate != null)
        {
            delegateOnBackToFrontUpdate(x);
        }
    }

    void OnBackToFrontComplete()
    {
        if (delegateOnBackToFrontComplete != null)
        {
            delegateOnBackToFrontComplete();
        }
    }

    void OnFrontToBackUpdate(float x)
    {
        // This is the reverse of the back-to-front update: the front goes from 1 to -1 while the
        // back goes from -1 to 1.
        _frontSide.transform.localScale = new Vector3(x, 1f, 1f);
        _backSide.transform.localScale = new Vector3(-x, 1f, 1f);

        if (x <= 0)
        {
            _frontSide.SetActive(false);
            _backSide.SetActive(true);
        }

        if (delegateOnFrontToBackUpdate != null)
        {
            delegateOnFrontToBackUpdate(x);
        }
    }

    void OnFrontToBackComplete()
    {
        if (delegateOnFrontToBackComplete != null)
        {
            delegateOnFrontToBackComplete();
        }
    }

}

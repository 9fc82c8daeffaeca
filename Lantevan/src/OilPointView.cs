/*
 * OilStationView shows a row of oil-point pips beside an oil icon, marks how many are filled, and
 * plays a spend animation that blinks the last filled pip and lowers the count by one. SetCapacity
 * creates or removes pips and resizes the bar and the touch area. The oilPoint setter repaints
 * every pip and swaps the icon. At zero it also starts a repeating scale pulse on the station,
 * which stops once points return. AniOilPoint blocks touches with a mask and turns BackController
 * off until RoutineTwinkle restores both. OilPointView declares no members of its own.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class OilPointView : BaseMonoBehaviour
{
}

public class OilStationView : BaseMonoBehaviour
{
	public GameObject PrefabGas;
    public TextureRegion oilPointEmpty;
    public TextureRegion oilPointFill;
    public TextureRegion oilPointFillVIP;
    [SerializeField]
    private ParticleSystem _dot;
    [SerializeField]
    private ParticleSystem _dotVIP;
    [SerializeField]
    private Sprite _clickTip;

    private Vector3 _fromPosition;
    private Vector3 _toPosition;
    [SerializeField]
    private GameObject _oilBar;
    [SerializeField]
    private Sprite _oilIcon;
    [SerializeField]
    private TextureRegion _oilIconFull;
    [SerializeField]
    private TextureRegion _oilIconEmpty;

    private bool _hasInit = false;
    private int _oilPoint = 0;
    private TouchableObject _mask;
    private bool _inAniOilPoint = false;
    /// <summary>
    /// Awake replaces this with the icon rectangle's width.
    /// </summary>
    private float _widthOilIcon = 18; 
    private float _widthOilPoint = 12;
    /// <summary>
    /// True means no pulse loop is running. ShowClickTip starts one only when it is true, and
    /// HideClickTip sets it so the loop exits after its current 5-second wait.
    /// </summary>
    private bool _stopShowClickTip = true;

    void Awake()
    {
        touchableObject.SetDownEvent((TouchWrapper w) =>
        {
            // Scale feedback while pressed. Release restores the scale to 1.
            transform.localScale = new Vector3(1.1f, 1.1f, 1f);
        });
        touchableObject.SetUpEvent((TouchWrapper w) =>
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        });

        // These are the end points for OnAniClickTip, where t 0 puts the tip at _toPosition with
        // alpha 0 and t 1 puts it at _fromPosition with alpha 1.
        _fromPosition = new Vector3(-30f, 0.5f, -1f);
        _toPosition = new Vector3(-50f, 0.5f, -1f);
        if (_clickTip != null)
        {
            _clickTip.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            _clickTip.transform.localPosition = _fromPosition;
			_clickTip.gameObject.SetActive(false);
        }

        _widthOilIcon = _oilIcon.rectangle.Size.x;
    }
	
	private List<Sprite> _oilPoints = new List<Sprite>();
	public void SetCapacity(int capacity) {
		// Growing adds pips at the next indices. Going from 3 to 5 creates indices 3 and 4.
		if (_oilPoints.Count < capacity) {
			var count = _oilPoints.Count;
			for (int i = capacity - count, j = 0; j < i; j++) {
				_oilPoints.Add (CreateGas(count + j));
			}
		} else if (_oilPoints.Count > capacity) {
			// Shrinking removes pips from the end. Clearing the parent takes the pip off the bar
			// at once, since Destroy takes effect only at the end of the frame.
			for (int i = _oilPoints.Count - 1; i > capacity - 1; i--) {
				_oilPoints[i].transform.parent = null;
				Destroy(_oilPoints[i].gameObject);
				_oilPoints.RemoveAt(i);
			}
		}
		// SetOilBarPos reads the last pip, so the capacity needs to be at least 1.
		SetOilBarPos();
	}
	
	private Sprite CreateGas(int index) {
		var gas = (Instantiate(PrefabGas) as GameObject).GetComponent<Sprite>();
		gas.transform.parent = _oilBar.transform;
		// Pips sit 9 units apart starting at x 18, so index 4 is at 54.
		gas.transform.localPosition = new Vector3(18 + 9 * index, 0, 0);
		return gas;
	}
	
	private void SetOilBarPos() {
		// The span runs from half the icon width to half a pip width past the last pip. With an
		// icon 18 wide at x 0 and the last pip at 54, this gives 9 + 6 + 54 = 69. The bar is then
		// set at -34.5 to center it, and the touch area becomes 115 by 60.
		var width = _widthOilIcon / 2 + _widthOilPoint / 2 + _oilPoints[_oilPoints.Count - 1].transform.localPosition.x - _oilIcon.transform.localPosition.x;
		_oilBar.transform.localPosition = new Vector3(-width / 2, 1, -1);
		touchableObject.rectangle.Size = new Vector2(width + 46, 60);
	}

    public void SetOilStationEvent(Action action)
    {
        touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }

    public int oilPoint {
		
        get {
			return _oilPoint;
		}

        set {
            _oilPoint = value;
            for (int i = 0; i < _oilPoints.Count; i++)
            {
                if (i < value)
                {
                    // Filled pips past GameConstant.DefaultOilPoints use the VIP image.
                    if (i < GameConstant.DefaultOilPoints)
                    {
                        _oilPoints[i].SetImageRegion(oilPointFill);
                    }
                    else
                    {
                        _oilPoints[i].SetImageRegion(oilPointFillVIP);
                    }
                }
                else
                {
                    _oilPoints[i].SetImageRegion(oilPointEmpty);
                }
            }

            // Set before the hint calls below, which do nothing until the first assignment.
            _hasInit = true;

            if (value > 0)
            {
                HideClickTip();

                if (_oilIconFull != null) {
                    _oilIcon.SetImageRegion(_oilIconFull);
                }
            }
            else {
                ShowClickTip();

                if (_oilIconEmpty != null) {
                    _oilIcon.SetImageRegion(_oilIconEmpty);
                }
            }
        }
    }

    public void AniOilPoint(Action onDone)
    {
        // Both flags stay off until the animation ends or the else branch restores them.
        BackController.isEnable = false;
        BackController.canSetEnable = false;
        
        // With no points, or more points than pips, onDone runs at once and nothing animates.
        if (oilPoint >= 1 && oilPoint <= _oilPoints.Count)
        {
            _inAniOilPoint = true;
            // Index oilPoint - 1 is the last filled pip, the one being spent.
            StartCoroutine(RoutineTwinkle(_oilPoints[oilPoint-1].gameObject, onDone));

            // The mask covers a 1000 by 1000 area at z -190 with its own down handler while the
            // blink runs. RoutineTwinkle destroys it.
            _mask = new GameObject().AddComponent<TouchableObject>();
            _mask.name = "Mask";
            _mask.transform.localPosition = new Vector3(0, 0, -190);
            _mask.rectangle.Size = new Vector2(1000, 1000);

            _mask.touchableObject.SetDownEvent(() => true);

            AudioController.Play("engineBoot");
        }
        else
        {
            if (onDone != null)
                onDone();
            _inAniOilPoint = false;
            BackController.canSetEnable = true;
            BackController.isEnable = true;
        }
    }

    IEnumerator RoutineTwinkle(GameObject o, Action onDone)
    {
        float time = 0.5f;
        float speed = 0.2f;
        // Each pass toggles the pip and shortens the interval by 0.04, with a floor of 0.05,
        // against a budget of 0.5 s. That is 0.16, 0.12, 0.08, 0.05, 0.05, 0.05, or six toggles.
        float alpha = 1;
        while (time > 0)
        {
            speed -= 0.04f;
            if (speed < 0.05f)
            {
                speed = 0.05f;
            }
            time -= speed;
            o.GetComponent<Sprite>().meshWrapper.alpha = alpha;
            alpha -= 0.15f;
            o.SetActive(!o.activeSelf);
            yield return new WaitForSeconds(speed);
        }
        o.GetComponent<Sprite>().meshWrapper.alpha = 1;
        o.SetActive(true);

        // oilPoint still counts the spent pip here, so a pip past DefaultOilPoints plays the VIP
        // particles.
        if (oilPoint > GameConstant.DefaultOilPoints)
        {
            if (_dotVIP != null)
            {
                _dotVIP.transform.localPosition = new Vector3(o.transform.localPosition.x, 0, 0);
                _dotVIP.Play();
            }
        }
        else
        {
            if (_dot != null)
            {
                _dot.transform.localPosition = new Vector3(o.transform.localPosition.x, 0, 0);
                _dot.Play();
            }
        }

        // The setter repaints the pips. _inAniOilPoint is still true, so its hint calls have no
        // effect here.
        oilPoint -= 1;
        yield return new WaitForSeconds(1f);

        // onDone runs before the mask is removed and before BackController is enabled again.
        if (onDone != null)
            onDone();
        if (_mask != null)
        {
            Destroy(_mask.gameObject);
             _mask = null;
        }

        _inAniOilPoint = false;
        BackController.canSetEnable = true;
        BackController.isEnable = true;
    }

    void ShowClickTip()
    {
        if (_clickTip != null && _stopShowClickTip && _hasInit && !_inAniOilPoint)
        {
            StartCoroutine(RoutineShowClickTip());
        }
    }

    IEnumerator RoutineShowClickTip()
    {
        _stopShowClickTip = false;

        // Pulses the whole station from scale 0.65 to 1 every 5 s, not the _clickTip sprite.
        while (!_stopShowClickTip)
        {
			transform.localScale = new Vector3(0.65f, 0.65f, 1);
            iTween.ScaleTo(gameObject, iTween.Hash(
                "scale", new Vector3(1, 1, 1),
                "time",1,
                "easetype", iTween.EaseType.easeOutElastic));
            yield return new WaitForSeconds(5);
        }
    }

    void OnAniClickTip(float t)
    {
        if (_clickTip != null)
        {
            var p = Vector3.Lerp(_toPosition, _fromPosition, t);
            _clickTip.transform.localPosition = p;
            _clickTip.meshWrapper.alpha = t;
        }
    }

    void HideClickTip()
    {
        if (_clickTip != null && (!_stopShowClickTip && _hasInit) && !_inAniOilPoint)
        {
            _stopShowClickTip = true;
        }
    }

    void OnEnable()
    {
        // Re-applies the hint on enable. Disabling ended the pulse coroutine, and OnDisable set
        // the stop flag so a new loop can start.
        if (oilPoint > 0)
        {
            HideClickTip();
        }
        else
        {
            ShowClickTip();
        }
    }

    void OnDisable()
    {
        HideClickTip();
    }
}

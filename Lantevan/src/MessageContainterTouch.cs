/*
 * Drags the first child of a UIContainer up and down by touch, and after release either lets it
 * glide with a velocity that decays or springs it back into a vertical range. The down, move and
 * up handlers set up in Awake drive the state kept in _status. Update advances only the AutoMove
 * and BackMove states, once per frame. The allowed range for the child's local y comes from
 * messageAssembleHeight. Until that is assigned, both bounds stay at 1, so any release returns the
 * child to y 1.
 */
using UnityEngine;
using System;

public class MessageContainterTouch : BaseMonoBehaviour
{
    /// <summary>
    /// Raised with the touch whose vertical distance from its down point first exceeds 5 units. It
    /// fires at most once per press, because only touch-down resets _status to Stop.
    /// </summary>
    public event Action<TouchWrapper> delegateOnMoveStart;

    private UIContainer _messageContainer;
    /// <summary>
    /// Visible height. Only content taller than this gets a scroll range.
    /// </summary>
    private float _containerHeight = 300f;
    private float _messageAssembleOriginY = 1f;
    /// <summary>
    /// Velocity in units per second while gliding or springing back. While dragging it holds a
    /// running average of the per-event y deltas instead.
    /// </summary>
    private float _movingV;
    private bool _moved = false;
    private Status _status;
    private float _yMin = 1f;
    private float _yMax = 1f;

    private enum Status
    {
        Stop,
        UnderControl,
        AutoMove,
        BackMove
    }

    void Awake()
    {
        _messageContainer = GetComponent<UIContainer>();

        InitDownEvent();
        InitMoveEvent();
        InitUpEvent();
    }

    public UIContainer container
    {
        get
        {
            if (_messageContainer == null)
                _messageContainer = GetComponent<UIContainer>();
            return _messageContainer;
        }
    }

    /// <summary>
    /// Sets the range for the child's y. For example, 500 gives _yMin 1 and _yMax 1 + (500 - 300) =
    /// 201, while 250 pins both bounds to 1.
    /// </summary>
    public float messageAssembleHeight
    {
        set
        {
            if (value <= _containerHeight)
            {
                _yMin = _messageAssembleOriginY;
                _yMax = _messageAssembleOriginY;
            }
            else
            {
                _yMin = _messageAssembleOriginY;
                _yMax = _messageAssembleOriginY + (value - _containerHeight);
            }
        }
    }

    /// <summary>
    /// Moves only element 0 of the container, and every bounds check reads that same child's
    /// localPosition.y.
    /// </summary>
    void MoveChildren(float dy)
    {
		_messageContainer[0].gameObject.Move(0f, dy);
    }

    void InitDownEvent()
    {
        // Touch-down halts any glide or spring-back so the finger takes over from the current
        // position.
        touchableObject.SetDownEvent(() =>
        {
            _movingV = 0;
            _status = Status.Stop;

            return false;
        });
    }

    void InitMoveEvent()
    {
        touchableObject.SetMoveEvent((TouchWrapper wrapper) =>
        {
            if (_status == Status.Stop)
            {
                var p = wrapper.position;

                if (Mathf.Abs(p.y - wrapper.downPosition.y) > 5f)
                {
                    _status = Status.UnderControl;
                    if (delegateOnMoveStart != null)
                        delegateOnMoveStart(wrapper);
                }
            }

            // The content follows every move event, including those still under the 5-unit
            // threshold.
            MoveChildren(wrapper.deltaPosition.y);

            // Halving blends the newest delta with the history. A previous value of 4 and a delta
            // of 8 give 6.
            _movingV = (_movingV + wrapper.deltaPosition.y) / 2.0f;
        });
    }

    void InitUpEvent()
    {
        touchableObject.SetUpEvent(() =>
        {
            // The lower bound is checked first. Spring-back speed is five times the overshoot, so
            // y -19 with _yMin 1 gives a minGap of -20 and a velocity of 100 upward.
            var minGap = _messageContainer[0].transform.localPosition.y - _yMin;
            if (minGap < 0)
            {
                _movingV = -minGap * 5f;
                _status = Status.BackMove;
                return;
            }

            var maxGap = _messageContainer[0].transform.localPosition.y - _yMax;
            if (maxGap > 0)
            {
                _movingV = -maxGap * 5f;
                _status = Status.BackMove;
                return;
            }

            // Inside the range, the averaged per-event delta times 40 becomes the glide speed in
            // units per second.
            _movingV *= 40;

            _status = Status.AutoMove;
        });
    }

    /// <summary>
    /// Moves at a constant speed until the child crosses the bound it is heading for, then snaps
    /// exactly onto that bound and stops. A positive speed means it is returning up to _yMin, and a
    /// negative one means it is coming down to _yMax.
    /// </summary>
    void OnBackMove()
    {
        MoveChildren(_movingV * Time.deltaTime);

        if (_movingV > 0)
        {
            var minGap = _messageContainer[0].transform.localPosition.y - _yMin;
            if (minGap >= 0)
            {
                MoveChildren(-minGap);
                _status = Status.Stop;
            }
        }
        else if (_movingV < 0)
        {
            var maxGap = _messageContainer[0].transform.localPosition.y - _yMax;
            if (maxGap <= 0)
            {
                MoveChildren(-maxGap);
                _status = Status.Stop;
            }
        }
    }

    void OnAutoMove()
    {
        // Slows the glide by 300 units per second each second.
        float delta = Time.deltaTime * 300;
        MoveChildren(_movingV * Time.deltaTime);

        if (_movingV > 0)
        {
            // The clamp stops the velocity from changing sign. For example, 120 with a deltaTime
            // of 0.02 gives 120 - 6 = 114.
            _movingV = _movingV - delta < 0 ? 0 : _movingV - delta;
        }
        else if (_movingV < 0)
        {
            _movingV = _movingV + delta > 0 ? 0 : _movingV + delta;
        }


        var tempMinGap = _messageContainer[0].transform.localPosition.y - _yMin;
        var tempMaxGap = _messageContainer[0].transform.localPosition.y - _yMax;

        // Reaching either bound while gliding snaps to that bound and stops with no bounce.
        if (tempMinGap < 0)
        {
            MoveChildren(-tempMinGap);
            _status = Status.Stop;
            return;
        }

        if (tempMaxGap > 0)
        {
            MoveChildren(-tempMaxGap);
            _status = Status.Stop;
            return;
        }


        // The clamps above make the velocity land on exactly 0, so this equality test ends the
        // glide.
        if (_movingV == 0)
            _status = Status.Stop;
    }

    void Update()
    {
        switch (_status)
        {
            case Status.AutoMove:
                OnAutoMove();
                break;
            case Status.BackMove:
                OnBackMove();
                break;
        };
    }
}

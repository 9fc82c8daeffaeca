/*
 * Scrolls a content item sideways inside this item's world box, either by direct moves or by a
 * fling that Update advances each frame. Positions come from the two world rects:
 * contentleftMargin is 0 when the left edges meet and negative once the content has scrolled left,
 * and progress runs from 0 there to 1 when the right edges meet. Update damps the fling and turns
 * it into a rebound past either edge, and CheckIfNeedStop snaps the content into place and stops
 * it.
 */
using System;
using UnityEngine;

namespace XLayouts
{
    public class XLandscapeScroll : XItem
    {
        public enum Status
        {
            Scroll,
            ReboundLeft,
            ReboundRight,
            Stop,
        }

        public enum ScrollType
        {
            Rebound,
        }

        public XItem content;
        public ScrollType scrollType;
        /// <summary>
        /// World units per second; positive moves content right.
        /// </summary>
        private float _v;

        /// <summary>
        /// Velocity of the last moving frame, used to spot damping overshooting zero.
        /// </summary>
        private float _lastV;
        public float damp = 500;
        public float maxV = 1500;
        public float reboundDamp = 100;
        public float reboundForceMin = 1000;
        private Status _status = Status.Stop;

        public event Action<float> delegateOnProgressChange;
        public event Action<float> delegateOnMoveStop;
        public float v
        {
            get{
                return _v;
            }
        }

        // Use this for initialization
        void Awake()
        {
            // Needs content already assigned; starts left-aligned.
            progress = 0;
        }

        public void Slide(float v)
        {
            if (v < -maxV)
            {
                v = -maxV;
            }

            if (v > maxV)
            {
                v = maxV;
            }

            _v = v;
            _status = Status.Scroll;
        }

        public void Move(float delta)
        {
            SetContentLeft(contentleftMargin + delta);
        }

        public float progress
        {
            get{
                if (totalDistance <= 0)
                {
                    return 0;
                }

                float diff = -content.rect.xMin + rect.xMin;
                return diff / totalDistance;
            }
            set{
                // Value 0.5 with totalDistance 200 puts the content's left edge 100 left of the
                // viewport's; setting it also stops motion.
                float margin = -totalDistance * value;
                SetContentLeft(margin);
                Stop();
            }
        }

        public float totalDistance
        {
            get{
                return Mathf.Max(0, content.rect.width - rect.width);
            }
        }

        void SetContentLeft(float left)
        {
            Vector3 pos = content.transform.position;
            // Content is centred on its transform, so its centre sits half a width right of the
            // wanted left edge.
            pos.x = rect.xMin + left + content.rect.width/2;
            content.transform.position = pos;

            if (delegateOnProgressChange != null)
            {
                delegateOnProgressChange(progress);
            }
        }

        public float contentleftMargin
        {
            get{
                return content.rect.xMin - rect.xMin;
            }
        }

        public float contentRightMargin
        {
            get{
                return content.rect.xMax - rect.xMax;
            }
        }

        public void Stop()
        {
            _status = Status.Stop;
            _v = 0;
            if (delegateOnMoveStop != null)
            {
                delegateOnMoveStop(this.progress);
            }
        }

        bool CheckIfNeedStop()
        {
            if (scrollType == ScrollType.Rebound)
            {
                if (_status == Status.ReboundLeft && contentleftMargin <= 0)
                {
                    this.SetContentLeft(0);
                    this.Stop();
                }
                else if (_status == Status.ReboundRight && contentRightMargin >= 0)
                {
                    this.progress = 1;
                    this.Stop();
                }
            }

            // A fling whose velocity flipped sign or hit zero ends.
            if (_status == Status.Scroll && (_lastV * _v < 0 || _v == 0))
            {
                this.Stop();
            }

            return true;
        }

        void Update()
        {
            if (_status == Status.Stop)
            {
                return;
            }

            if (_v != 0)
            {
                SetContentLeft(contentleftMargin + _v * Time.deltaTime);
                _lastV = _v;
            }

            if (_status == Status.Scroll && _v != 0)
            {
                // At damp 500 a 1500 fling fades in about 3 seconds; rebounds are not damped.
                _v -= Mathf.Sign(_v) * damp * Time.deltaTime;
            }

            switch(scrollType){
                case ScrollType.Rebound:
                {
                    float reboundForce;
                    // Reaching the left limit, or having nothing to scroll, pushes left with at
                    // least reboundForceMin: margin 20 at reboundDamp 100 gives 2000.
                    if (contentleftMargin >= 0 || totalDistance == 0)
                    {
                        reboundForce = Mathf.Max(contentleftMargin * reboundDamp, reboundForceMin);
                        _v -= reboundForce * Time.deltaTime;
                        _status = Status.ReboundLeft;
                    }else if (contentRightMargin < 0)
                    {
                        // A gap on the right pulls content right with the mirrored force.
                        reboundForce = Mathf.Min(contentRightMargin * reboundDamp, -reboundForceMin);
                        _v -= reboundForce * Time.deltaTime;
                        _status = Status.ReboundRight;
                    }
                }
                break;
            }

            CheckIfNeedStop();
        }

        /// <summary>
        /// Clamps a proposed world x for the content centre: if it would open a gap at the left it
        /// returns the x aligning left edges, and at the right the x aligning right edges. Centre
        /// 100, margin -10, x 130 returns 110.
        /// </summary>
        public float CheckMoveTo(float x)
        {
            float delta = x - content.transform.position.x;
            if (contentleftMargin + delta >= 0 || totalDistance == 0)
            {
                return content.transform.position.x - contentleftMargin;
            }else if (contentRightMargin + delta < 0)
            {
                return content.transform.position.x - contentRightMargin;
            }

            return x;
        }
    }

}

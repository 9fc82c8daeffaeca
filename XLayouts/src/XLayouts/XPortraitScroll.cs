/*
 * Scrolls a content item vertically inside this item's world box, by direct moves, by a fling that
 * Update advances each frame, or by a jump bringing a chosen child to a chosen row.
 * contentTopMargin is 0 when the top edges meet and grows as the content rises; progress runs from
 * 0 there to 1 when the bottoms align. Past either end Update turns the fling into a rebound,
 * which CheckIfNeedStop snaps to that end.
 */
using System;
using UnityEngine;

namespace XLayouts
{
    public class XPortraitScroll : XItem
    {
        public enum Status
        {
            Scroll,
            ReboundTop,
            ReboundBottom,
            Stop,
        }

        public enum ScrollType
        {
            Rebound,
        }

        public XItem content;
        public ScrollType scrollType;
        /// <summary>
        /// World units per second; positive moves content up.
        /// </summary>
        private float _v;

        private float _lastV;
        public float damp = 500;
        public float maxV = 1000;
        public float reboundDamp = 100;
        public float reboundForceMin = 1000;
        private Status _status = Status.Stop;

        public event Action<float> delegateOnProgressChange;
        public event Action<float> delegateOnMoveStop;

        // Use this for initialization
        void Awake()
        {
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
            SetContentTop(contentTopMargin + delta);
        }

        public float progress
        {
            get{
                if (totalDistance <= 0)
                {
                    return 0;
                }

                float diff = content.rect.yMax - rect.yMax;
                return diff / totalDistance;
            }
            set{
                // Value 0.25 with totalDistance 400 lifts the content's top 100 above the
                // viewport's; setting it also stops motion.
                float margin = totalDistance * value;
                SetContentTop(margin);
                Stop();
            }
        }

        public float totalDistance
        {
            get{
                return Mathf.Max(0, content.rect.height - rect.height);
            }
        }

        void SetContentTop(float top)
        {
            Vector3 pos = content.transform.position;
            // Content is centred on its transform, so its centre sits half a height below the
            // wanted top edge.
            pos.y = rect.yMax + top - content.rect.height/2;
            content.transform.position = pos;

            if (delegateOnProgressChange != null)
            {
                delegateOnProgressChange(progress);
            }
        }

        public float contentTopMargin
        {
            get{
                return content.rect.yMax - rect.yMax;
            }
        }

        public float contentBottomMargin
        {
            get{
                return content.rect.yMin - rect.yMin;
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
                if (_status == Status.ReboundTop && contentTopMargin >= 0)
                {
                    // Setting progress snaps to the end and calls Stop, so the rebound ends here.
                    this.progress = 0;
                }
                else if (_status == Status.ReboundBottom && contentBottomMargin <= 0)
                {
                    this.progress = 1;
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
                SetContentTop(contentTopMargin + _v * Time.deltaTime);
                _lastV = _v;
            }

            if (_status == Status.Scroll && _v != 0)
            {
                // Only free scrolling is damped, by damp units per second each second.
                _v -= Mathf.Sign(_v) * damp * Time.deltaTime;
            }

            switch(scrollType){
                case ScrollType.Rebound:
                {
                    float reboundForce;
                    // At or below the top limit, or with nothing to scroll, content is pushed up
                    // with at least reboundForceMin: margin -20 at reboundDamp 100 gives 2000.
                    if (contentTopMargin <= 0 || totalDistance == 0)
                    {
                        reboundForce = Mathf.Max(-contentTopMargin * reboundDamp, reboundForceMin);
                        _v += reboundForce * Time.deltaTime;
                        // A rebound already under way in the other direction keeps its state, so
                        // its own stop test still applies.
                        if (_status != Status.ReboundBottom)
                        {
                            _status = Status.ReboundTop;
                        }
                    }else if (contentBottomMargin > 0)
                    {
                        // A gap below pushes content down with the mirrored force.
                        reboundForce = Mathf.Min(-contentBottomMargin * reboundDamp, -reboundForceMin);
                        _v += reboundForce * Time.deltaTime;
                        if (_status != Status.ReboundTop)
                        {
                            _status = Status.ReboundBottom;
                        }

                    }
                }
                break;
            }

            CheckIfNeedStop();
        }

        public BaseLayout contentBaseLayout
        {
            get{
                return content.GetComponent<BaseLayout>();
            }
        }

        public float contentInterval
        {
            // Row spacing for FocusItemToIndex: a grid's y interval, else a vertical list's
            // interval, else 0.
            get{
                if (content.GetComponent<XGridLayout>() != null)
                {
                    return content.GetComponent<XGridLayout>().interval.y;
                }

                if (content.GetComponent<XPortraitLinearLayout>() != null)
                {
                    return content.GetComponent<XPortraitLinearLayout>().interval;
                }
                return 0;
            }
        }

        public void FocusItemToIndex(int itemIndex, int focusedIndexFromTop)
        {
            // Does nothing when the content has no children; an out-of-range index is clamped to
            // the first or last child.
            if (contentBaseLayout.childCount <= 0)
            {
                return ;
            }

            if (itemIndex < 0)
            {
                itemIndex = 0;
            }
            else if (itemIndex >= contentBaseLayout.childCount)
            {
                itemIndex = contentBaseLayout.childCount - 1;
            }

            // Treats every row as tall as the chosen item plus the spacing. Height 100, spacing
            // 10, index 5 and row 2 give 330, lifting item 5 to where item 2 sits at progress 0.
            float top = ( contentBaseLayout.GetItem(itemIndex).localSize.y + contentInterval) * ( itemIndex - focusedIndexFromTop );

            float p;

            if (totalDistance <= 0)
            {
                p = 0;
            }
            else{
                p = top/totalDistance;
            }

            // Clamped so the content never scrolls past either end; setting progress also stops
            // any fling.
            if (p < 0)
            {
                p = 0;
            }
            else if (p > 1)
            {
                p = 1;
            }

            this.progress = p;
        }
    }

}

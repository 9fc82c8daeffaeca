/*
 * Stacks the children of a BaseLayout top to bottom, with interval units of space above, between
 * and below them, sizes its own item to fit, and centres each child horizontally.
 */
using UnityEngine;

namespace XLayouts
{
    [ExecuteInEditMode]
    public class XPortraitLinearLayout : BaseLayout
    {
        [SerializeField] private bool _autoCalculateSize;
        public bool autoCalculateSize
        {
            get{
                return _autoCalculateSize;
            }
            set{
                _autoCalculateSize = value;
                if (value)
                {
                    RecalculateSize();
                }
            }
        }

        [SerializeField] private float _interval;
        public float interval
        {
            get{
                return _interval;
            }
            set{
                bool isDifferent = value != this._interval;
                if (isDifferent)
                {
                    _interval = value;
                    Layout();
                }
            }
        }

        /// <summary>
        /// Height sums each child's unscaled height plus one interval per child, and one more if
        /// any height was added; width is the widest child. Interval 5 and heights 40 and 60 give
        /// 115.
        /// </summary>
        void RecalculateSize()
        {
            float width = 0;
            float height = 0;

            Foreach((item)=>{
                Rect itemRect = item.localRect;
                height += interval;
                height += itemRect.height;
                width = Mathf.Max(itemRect.width, width);
            });

            if (height != 0)
            {
                height += interval;
            }

            selfItem.localSize.Set(width,height);
        }

        public override void Layout()
        {
            base.Layout();

            RecalculateSize();

            Rect selfRect = selfItem.localRect;
            // From the top edge, 57.5 in that example, each centre drops by the interval plus half
            // the height, landing at 32.5 and -22.5.
            float centerY = selfRect.yMax;

            Foreach((item)=>{
                Rect itemRect = item.localRect;
                centerY -= interval;
                centerY -= (itemRect.height / 2);
                item.transform.localPosition = new Vector3(0, centerY, item.transform.localPosition.z);
                centerY -= (itemRect.height / 2);
            });
        }

    }

}

/*
 * Lines the children of a BaseLayout up left to right, with interval units of space before,
 * between and after them, sizes its own item to fit, and centres each child vertically.
 */
using UnityEngine;

namespace XLayouts
{
    [ExecuteInEditMode]
    public class XLandscapeLinearLayout: BaseLayout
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
        /// Width sums each child's unscaled width plus one interval per child, and one more if any
        /// width was added; height is the tallest child. Interval 10 and widths 20 and 30 give 80.
        /// </summary>
        void RecalculateSize()
        {
            float width = 0;
            float height = 0;

            Foreach((item)=>{
                Rect itemRect = item.localRect;
                width += interval;
                width += itemRect.width;
                height = Mathf.Max(itemRect.height, height);
            });

            if (width != 0)
            {
                width += interval;
            }

            selfItem.localSize.Set(width,height);
        }

        public override void Layout()
        {
            base.Layout();

            RecalculateSize();

            Rect selfRect = selfItem.localRect;
            // From the left edge, -40 in that example, each centre moves by the interval plus half
            // the width, landing at -20 and 15.
            float centerX = selfRect.xMin;

            Foreach((item)=>{
                Rect itemRect = item.localRect;
                centerX += interval;
                centerX += (itemRect.width / 2);
                item.transform.localPosition = new Vector3(centerX, 0, item.transform.localPosition.z);
                centerX += (itemRect.width / 2);
            });
        }

    }


}

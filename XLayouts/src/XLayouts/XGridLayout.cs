using UnityEngine;

namespace XLayouts
{
    /// <summary>
    /// Lays the items out in rows of columnCount cells (all in one row when 0), left to right and top to bottom.
    /// Each cell is as large as the largest item, which sits centred in it; interval.x and interval.y are the
    /// gaps before, between and after the columns and the rows.
    /// </summary>
    [ExecuteInEditMode]
    public class XGridLayout : BaseLayout
    {
        public Vector2 interval;
        public int columnCount;

        /// <summary>
        /// Five items of 100 by 40, columnCount 2 and interval (10, 5): 3 rows, self size (230, 140), the first
        /// item at (-55, 45) and the fifth at (-55, -45).
        /// </summary>
        public override void Layout()
        {
            base.Layout();

            Vector2 cell = Vector2.zero;
            Foreach((item)=>{
                Rect itemRect = item.localRect;
                cell.x = Mathf.Max(cell.x, itemRect.width);
                cell.y = Mathf.Max(cell.y, itemRect.height);
            });

            int columns = columnCount > 0 ? Mathf.Min(columnCount, count) : count;
            int rows = columns > 0 ? (count + columns - 1) / columns : 0;
            if (columns == 0)
            {
                selfItem.localSize.Set(0, 0);
                return;
            }
            selfItem.localSize.Set(columns * (cell.x + interval.x) + interval.x, rows * (cell.y + interval.y) + interval.y);

            Rect selfRect = selfItem.localRect;
            int index = 0;
            Foreach((item)=>{
                int column = index % columns;
                int row = index / columns;
                index++;
                float x = selfRect.xMin + interval.x + column * (cell.x + interval.x) + cell.x / 2;
                float y = selfRect.yMax - interval.y - row * (cell.y + interval.y) - cell.y / 2;
                item.transform.localPosition = new Vector3(x, y, item.transform.localPosition.z);
            });
        }
    }
}

/*
 * Fixed-size 195 by 145 list item; bgHeight stretches the background vertically by target height
 * divided by current height, so 150 over 100 gives 1.5.
 */
using UnityEngine;

using XLayouts;

public class MenuShopEntryItemView : UIContainerItem {

	[SerializeField] private Sprite9 _bg;
	
	public float bgHeight
	{
		set
		{
			float ratio = value/_bg.rectangle.Size.y;
			Vector2 scale = _bg.meshWrapper.ScaleFactor;
			_bg.meshWrapper.ScaleFactor = new Vector2(scale.x,scale.y*ratio);
		}
	}
    public override Vector2 size
    {
        get { return new Vector2(195,145); }
    }
}

/*
 * Booth list item of fixed size that forwards a touch release only when its press was marked down.
 */
using UnityEngine;

public class BoothListItemView : UIContainerItem
{
	bool _isDown;
	public void NotifyTouchUp(TouchWrapper w)
	{
		if (_isDown)
		{
			touchableObject.NotifyUp(w);
		}
	}

	public override Vector2 size
	{
		get
		{
			return new Vector2(135.3f, 86);
		}
	}

	public bool isDown
	{
		get
		{
			return _isDown;
		}
		set
		{
			_isDown = value;
		}
	}
}

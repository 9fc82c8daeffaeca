/*
 * A list item for one color swatch: color reads and writes the sprite's mesh color, isPurchased
 * toggles a purchased badge, and size reports a fixed 100 by 100.
 */
using UnityEngine;

public class DesignColorItemView : UIContainerItem 
{
	[SerializeField]
	private Sprite _purchased;
	private bool _isPurchased;
	
	void Awake () 
	{
		// The badge starts hidden until isPurchased is set to true.
		_purchased.gameObject.SetActive(false);
	}
	
	public Color color
	{
		get{
			return sprite.meshWrapper.Color;
		}
		
		set{
			sprite.meshWrapper.Color = value;
		}
	}
	
	public bool isPurchased
	{
		get {
			return _isPurchased;
		}
		set{
			_isPurchased  = value;
			if(value)
			{
				_purchased.gameObject.SetActive(true);
			}
			else
			{
				_purchased.gameObject.SetActive(false);
			}
		}
	}
	
	public override Vector2 size 
	{
		get { return new Vector2(100 , 100); }
	}
}

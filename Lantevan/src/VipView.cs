/*
 * Shows a VIP badge: level is clamped to 1..imagesLevelNumber.Length to pick the matching numeral
 * region, and isVip switches both sprites between the normal and greyscale shaders, resetting the
 * level to 1 when off.
 */
using UnityEngine;

public class VipView : BaseMonoBehaviour 
{
	public TextureRegion[] imagesLevelNumber;
	
	[SerializeField] private Sprite _level;
	
	
	public int level
	{
		set
		{
			if(value < 1)
			{
				value = 1;
			}
			else if(value > imagesLevelNumber.Length)
			{
				value = imagesLevelNumber.Length;
			}
			
			_level.SetImageRegion(imagesLevelNumber[value - 1]);
		}
	}
	
	public bool isVip
	{
		set
		{
			if(value)
			{
				sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
				_level.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			}
			else
			{
				sprite.ChangeShaderTo("DragRacing/GreyScale");
				_level.ChangeShaderTo("DragRacing/GreyScale");
				
				level = 1;
			}
		}
	}
}

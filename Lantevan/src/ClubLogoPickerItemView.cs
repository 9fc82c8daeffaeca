/*
 * One cell in the logo picker: setting the id loads the "clubLogo_" + id region onto this object's
 * Sprite, in a fixed 200 by 200 cell.
 */
using UnityEngine;

public class ClubLogoPickerItemView : UIContainerItem
{
	private int _clubLogoID;
	
	public int clubLogoID
	{
		set
		{
			_clubLogoID = value;
			
			GetComponent<Sprite>().SetImageRegion(ClubAssetManager.LoadLogo("clubLogo_" + value));
		}
		get
		{
			return _clubLogoID;
		}
	}
	
	public override Vector2 size 
	{
		get
		{
			return new Vector2(200, 200);
		}
	} 
}

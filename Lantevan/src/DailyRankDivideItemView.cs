/*
 * Separator row in the rank list, sized 688 by 70, that can destroy its own GameObject.
 */
using UnityEngine;

public class DailyRankDivideItemView : UIContainerItem {
	
	public void DestroySelf(){
		GameObject.DestroyImmediate(this.gameObject);
	}
	
	public override Vector2 size{
		get{
			return new Vector2(688, 70);
		}
	}
}

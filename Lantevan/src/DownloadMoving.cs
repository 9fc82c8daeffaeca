/*
 * Scrolls the item right at 20 units per second and wraps it to x = -384 after passing 384.
 */
using UnityEngine;

public class DownloadMoving : UIContainerItem {

	public override Vector2 size
	{
		get
		{
			return sprite.meshWrapper.Size;
		}
	}
	// Update is called once per frame
	void Update () {

		transform.localPosition += new Vector3(20,0,0) * Time.deltaTime;

		if(transform.localPosition.x > 384)
			transform.localPosition = new Vector3(-384, 0, -3);
	}
}

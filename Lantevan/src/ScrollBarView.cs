/*
 * Moves a scroll bar marker to track a list's scroll progress, subscribing to the list in Awake
 * and unsubscribing in OnDestroy.
 */
using UnityEngine;

public class ScrollBarView : MonoBehaviour {
	
	public UIPortraitListDefaultController itemList;
	private Sprite _scrollBarPoint;
	private float _topScrollBarPointY = 135.0f;
	private float _bottomScrollBarPointY = -130.0f;
	
	void Awake()
	{
		itemList.delegateOnProgressChange += OnProgressChanged;
		_scrollBarPoint = transform.Find("ScrollBarPoint").GetComponent<Sprite>();
	}
	
	void OnDestroy()
	{
		itemList.delegateOnProgressChange -= OnProgressChanged;
	}
	
	private void OnProgressChanged(float progress)
	{
		if (progress < 0)
		{
			progress = 0;
		}
		else if (progress > 1)
		{
			progress = 1;
		}
		// Clamped progress maps linearly from y 135 at 0 to -130 at 1; for 0.5, 135 - 265 * 0.5 =
		// 2.5.
		float pointY = _topScrollBarPointY - (_topScrollBarPointY - _bottomScrollBarPointY) * progress;
		_scrollBarPoint.transform.localPosition = new Vector3(0, pointY, -1);
	}
	
	public void Reset()
	{
		// Puts the marker at the top position directly, without a progress value.
		_scrollBarPoint.transform.localPosition = new Vector3(0, 135.0f, -1);
	}
}

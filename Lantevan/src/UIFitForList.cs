/*
 * Sizes a portrait scroll view to the camera view height minus occupySizeY and lays out its grid
 * again. It then resets the scroll progress to 0 and broadcasts new clip bounds to the grid's
 * children.
 */
using UnityEngine;

public class UIFitForList : MonoBehaviour
{
	[SerializeField]
	private XLayouts.XGridLayout _List;
	[SerializeField]
	private XLayouts.XPortraitScroll _scroll;
    [SerializeField]
    private float _occupySizeY;

    public float occupySizeY
    {
        get
        {
            return _occupySizeY;
        }
        set
        {
            _occupySizeY = value;
            // Setting the property refits right away instead of waiting for Start.
            UIBackgroundFitForList();
			_List.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
        }
    }
	void Start()
	{
		UIBackgroundFitForList();
	}
	
	void UIBackgroundFitForList()
	{
		var windSize = Camera2D.instance.camera.orthographicSize * 2f - _occupySizeY;
		var cell_size = _List.selfItem.size;
		
		_scroll.localSize = new Vector2(_scroll.localSize.x, windSize);
		// The Rectangle component is kept equal to the scroll's new local size.
		_scroll.GetComponent<Rectangle>().Size = _scroll.localSize;
		_List.Layout();
		_scroll.progress = 0f;
		_List.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
	}
}

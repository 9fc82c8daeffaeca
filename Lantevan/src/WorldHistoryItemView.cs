/*
 * Makes a fixed-size list item touchable: pressing enlarges it to 1.2 and release restores it,
 * while NotifyTouchUp lets an owner end a press whose release the item did not receive.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol;

public class WorldHistoryItemView : UIContainerItem
{
    private TouchableObject mouseEvent;
    /// <summary>
    /// Set between press and release; NotifyTouchUp forwards the up only while it is true.
    /// </summary>
    private bool isSelected = false;

    private void Awake()
    {
        mouseEvent = GetComponent<TouchableObject>();

        mouseEvent.SetDownEvent(delegate
        {
            isSelected = true;
            transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        });

        mouseEvent.SetUpEvent(delegate
        {
            isSelected = false;
            transform.localScale = Vector3.one;
        });
    }

    public void NotifyTouchUp(TouchWrapper touch)
    {
        if (isSelected)
            mouseEvent.NotifyUp(touch);
    }

    /// <summary>
    /// Installs the click handler on the component found in Awake, so it must be called after
    /// Awake.
    /// </summary>
    public void SetSelectEvent(Action _action)
    {
        mouseEvent.SetClickEvent(_action);
    }

    /// <summary>
    /// Fixed at 120 by 50 regardless of content.
    /// </summary>
    public override Vector2 size
    {
        get { return new Vector2(120, 50); }
    }
}

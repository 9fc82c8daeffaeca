/*
 * Container item that holds at most three MonoBehaviours as one row, reparenting each added item
 * under itself and re-placing every item after each add or remove. There are two placement
 * schemes: Add and Remove use Layout, while AddForMyCars and RemoveForMyCars use LayoutForMyCars.
 * Any later call to either removal re-places all remaining items by its own scheme, whichever
 * method added them.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class ThreeItemAssembly<T> : UIContainerItem where T : MonoBehaviour
{
    private const float Width = 260f;

    private List<T> _items = new List<T>();

    private void Awake()
    {
    }

    public bool IsFull
    {
        get
        {
            return _items.Count == 3;
        }
    }

    /// <summary>
    /// Returns false and leaves the item untouched when the row already holds three.
    /// </summary>
    public bool Add(T item)
    {
        if (IsFull)
        {
            return false;
        }

        _items.Add(item);

        item.transform.parent = transform;
        // Only this add path switches the item's shaders.
        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
        Layout();

        return true;
    }

    public bool AddForMyCars(T item)
    {
        if (IsFull)
        {
            return false;
        }

        _items.Add(item);

        item.transform.parent = transform;
        LayoutForMyCars();

        return true;
    }

    public bool Remove(T item)
    {
        // Remaining items shift left to close the gap; an item not in the row changes nothing.
        if (_items.Remove(item))
        {
            Layout();
            return true;
        }

        return false;
    }

    public bool RemoveForMyCars(T item)
    {
        if (_items.Remove(item))
        {
            LayoutForMyCars();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Items are placed one Width (260) apart from x = -260, so x is -260, 0 and 260.
    /// </summary>
    public void Layout()
    {
        float start = -260;
        float step = Width;

        for (var i = 0; i < _items.Count; i++)
        {
            _items[i].transform.localPosition = new Vector3(start + i * step, 0, -1f);
        }
    }

    public void LayoutForMyCars()
    {
        // Same 260 spacing as Layout but shifted right, so x is -217, 43 and 303.
        float start = -217;
        float step = Width;

        for (var i = 0; i < _items.Count; i++)
        {
            _items[i].transform.localPosition = new Vector3(start + i * step, 0, -1f);
        }
    }
}

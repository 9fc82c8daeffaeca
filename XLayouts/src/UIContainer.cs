using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
/// <summary>
/// The container holds items and passes its own bounds to them,
/// so that the items are clipped to the container.
/// </summary>
[AddComponentMenu("2D/UI/Container")]
[RequireComponent(typeof(Rectangle))]
[RequireComponent(typeof(TouchableObject))]
public class UIContainer : BaseMonoBehaviour{
	
	[HideInInspector]
    [SerializeField]
    private List<UIContainerItem> _items = new List<UIContainerItem>();

	/// <summary>
	/// Raised when an item is added to the container.
	/// </summary>
	public event System.Action<UIContainerItem> delegateOnChildAdded;
	public event System.Action<UIContainerItem> delegateOnChildRemoved;
    

	/// <summary>
	/// Updates the childrens touch clip bounds.
	/// </summary>
	public void UpdateChildrensTouchClipBounds(){
		foreach (var item in _items){
			// Bounds are read at call time. Items keep old bounds until this runs again after the
			// container moves or resizes.
			item.EnableClip(rectangle.LossyBounds);
		}
	}
	
	#region Manage Items
	public void AddItem(UIContainerItem item){
		_items.Add(item);
		item.EnableClip(rectangle.LossyBounds);
		
		if(delegateOnChildAdded != null){
			delegateOnChildAdded(item);	
		}
	}
    /// <summary>
    /// Add the specific sprite to specific index, 
    /// which will effect de touch level.
    /// </summary>
	public void AddItem(UIContainerItem item , int index){
        // index may range from 0 to Count. Insert throws outside that range.
        _items.Insert(index, item);
		item.EnableClip(rectangle.LossyBounds);
		
		if(delegateOnChildAdded != null){
			delegateOnChildAdded(item);	
		}
	}
	
	public void RemoveItem(UIContainerItem item){
		// DisableClip and the removed event still run even when the item was not in the list.
		_items.Remove(item);
		item.DisableClip();
		
        if (delegateOnChildRemoved != null)
        {
            delegateOnChildRemoved(item);
        }
	}
	
	public void RemoveAndDestroy(UIContainerItem item){
		
		RemoveItem(item);
		
		if(item != null){
			GameObject.Destroy(item.gameObject);
		}
	}
	
	public virtual void RemoveItem(int idx){
		RemoveItem(_items[idx]);
	}
	public void RemoveAndDestroy(int idx){
		RemoveAndDestroy(_items[idx]);
	}
	public void ReplaceItem(UIContainerItem item , int index){
		// The list slot changes, the old item loses its clip bounds and the new item receives them.
		UIContainerItem lastItem = _items[index];
		
		_items[index] = item;
		lastItem.DisableClip();
		item.EnableClip(rectangle.LossyBounds);
		
        if (delegateOnChildRemoved != null)
        {
            delegateOnChildRemoved(lastItem);
        }
		
		if(delegateOnChildAdded != null){
			delegateOnChildAdded(item);	
		}
	}
	
    /// <summary>
    /// Move specific item from from-index to to-index, 
    /// which will effect the touch level.
    /// </summary>
	public void MoveItemTo(int fromIndex , int toIndex){
        UIContainerItem item = _items[fromIndex];
		
		// toIndex counts positions after the removal. For example, A,B,C with MoveItemTo(0, 2)
		// gives B,C,A.
		_items.RemoveAt(fromIndex);
		_items.Insert(toIndex, item);
	}
	
	public int IndexOf(UIContainerItem item){
		return _items.IndexOf(item);
	}
	
	public void RemoveAll(){
		// Each pass must shrink Count, so an override of RemoveItem(int) has to remove the item,
		// or this loop never ends.
		while(Count > 0 ){
			RemoveItem(0);
		}
	}
	
	public void RemoveAndDestroyAll(){
		while(Count > 0 ){
			RemoveAndDestroy(0);
		}
	}
	
	#endregion
	#region properties
	/// <summary>
	/// Gets the <see cref="UIContainer"/> at the specified index.
	/// </summary>
	public UIContainerItem this[int index]{
		get{
			return _items[index];
		}
	}	
	public int Count{
		get{
			return _items.Count;
		}
	}
	#endregion
}

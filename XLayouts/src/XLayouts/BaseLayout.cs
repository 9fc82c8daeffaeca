using System;
using System.Collections.Generic;
using UnityEngine;

namespace XLayouts
{
    /// <summary>
    /// Base of the layouts: the ordered items it places and its own XItem (selfItem), which a layout sizes to
    /// what the items take. Adding, removing and moving an item lays the items out again; removing one leaves
    /// the object to the delegateOnChildRemoved listeners.
    /// </summary>
    [RequireComponent(typeof(XItem))]
    public class BaseLayout : MonoBehaviour
    {
        [SerializeField] private List<XItem> _items = new List<XItem>();
        private XItem _selfItem;

        public event Action<XItem> delegateOnChildRemoved;

        public XItem selfItem
        {
            get{
                if (_selfItem == null)
                {
                    _selfItem = GetComponent<XItem>();
                }
                return _selfItem;
            }
        }

        public int count
        {
            get{
                return _items.Count;
            }
        }

        public int childCount
        {
            get{
                return count;
            }
        }

        /// <summary>
        /// Null when there is no item at the index.
        /// </summary>
        public XItem GetItem(int index)
        {
            return index >= 0 && index < _items.Count ? _items[index] : null;
        }

        public int IndexOf(XItem item)
        {
            return _items.IndexOf(item);
        }

        public bool Contains(XItem item)
        {
            return _items.Contains(item);
        }

        /// <summary>
        /// Over a copy of the items in order, so the action may add or remove items.
        /// </summary>
        public void Foreach(Action<XItem> action)
        {
            foreach (XItem item in _items.ToArray())
            {
                action(item);
            }
        }

        /// <summary>
        /// The item goes last. It should already be a child of the layout, since it is placed in local units.
        /// </summary>
        public void AddItem(XItem item)
        {
            _items.Add(item);
            Layout();
        }

        /// <summary>
        /// Without layout the other items stay where they are (a caller may animate them into place).
        /// </summary>
        public void RemoveItem(XItem item, bool layout = true)
        {
            if (!_items.Remove(item))
            {
                return;
            }
            if (delegateOnChildRemoved != null)
            {
                delegateOnChildRemoved(item);
            }
            if (layout)
            {
                Layout();
            }
        }

        public void Clear()
        {
            XItem[] items = _items.ToArray();
            _items.Clear();
            foreach (XItem item in items)
            {
                if (delegateOnChildRemoved != null)
                {
                    delegateOnChildRemoved(item);
                }
            }
            Layout();
        }

        /// <summary>
        /// toIndex counts after the removal: A,B,C with MoveItemTo(0, 2) gives B,C,A.
        /// </summary>
        public void MoveItemTo(int fromIndex, int toIndex)
        {
            XItem item = _items[fromIndex];
            _items.RemoveAt(fromIndex);
            _items.Insert(toIndex, item);
            Layout();
        }

        /// <summary>
        /// Places the items and sizes selfItem; the subclasses do it after calling this.
        /// </summary>
        public virtual void Layout()
        {
        }
    }
}

/*
 * Wraps a HashSet<T> so it can be used as an ICollection<T>, and every member passes straight to
 * the inner set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace  Thrift.Collections
{
	/// <summary>
	/// Represents a set of elements.
	/// </summary>
	[Serializable]
	public class THashSet<T> : IEnumerable<T>, ICollection<T>
    {
      HashSet<T> set = new HashSet<T>();

      public THashSet() { }

      /// <summary>
      /// Explicit, so the public GetEnumerator below serves non-generic callers.
      /// </summary>
      IEnumerator<T> IEnumerable<T>.GetEnumerator() { return set.GetEnumerator(); }  

      // ICollection
      public int Count { get { return set.Count; } }

      public bool IsReadOnly { get { return false; } }
      
      /// <summary>
      /// The inner result is dropped, so adding a duplicate does nothing and reports nothing.
      /// </summary>
      public void Add(T item) { set.Add(item); }

      public void Clear() { set.Clear(); }

      public bool Contains(T item) { return set.Contains(item); }

      public void CopyTo(T[] array, int arrayIndex) { set.CopyTo(array, arrayIndex); }

      public IEnumerator GetEnumerator() { return set.GetEnumerator(); }

      public bool Remove(T item) { return set.Remove(item); }
    }
}

using System;
using System.Collections.Generic;

namespace Lantevan.Base
{
	/// <summary>
	/// Reuses elements made by the create function. WhenBusy runs on an element each time it is handed
	/// out, WhenFree each time it comes back.
	/// </summary>
	public class Pool<T>
	{
		private readonly Func<T> _create;
		private readonly List<T> _busy = new List<T>();
		private readonly Stack<T> _free = new Stack<T>();

		public Action<T> WhenBusy;
		public Action<T> WhenFree;

		public Pool(Func<T> create)
		{
			_create = create;
		}

		public T GetFreeElement()
		{
			T element = _free.Count > 0 ? _free.Pop() : _create();
			_busy.Add(element);
			if (WhenBusy != null)
				WhenBusy(element);
			return element;
		}

		/// <summary>
		/// An element that is not busy (already freed) is ignored.
		/// </summary>
		public void FreeElement(T element)
		{
			if (!_busy.Remove(element))
				return;
			_free.Push(element);
			if (WhenFree != null)
				WhenFree(element);
		}

		public void FreeAll()
		{
			while (_busy.Count > 0)
				FreeElement(_busy[_busy.Count - 1]);
		}
	}
}

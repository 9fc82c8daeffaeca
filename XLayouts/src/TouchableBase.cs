using UnityEngine;
using System;

/// <summary>
/// The handlers of TouchableObject that take the touch. They sit in a base class so that a handler written
/// <c>delegate { … }</c>, which fits both forms, binds to TouchableObject's forms without the touch instead of
/// being ambiguous (the compiler keeps the most derived applicable method).
/// </summary>
public abstract class TouchableBase : BaseMonoBehaviour
{
	// The down handler answers whether the press is claimed: touchables behind a claiming one do not get it.
	protected Func<TouchWrapper, bool> downEvent;
	protected Action<TouchWrapper> moveEvent;
	protected Action<TouchWrapper> upEvent;
	protected Action<TouchWrapper> clickEvent;

	public void SetDownEvent (Func<TouchWrapper, bool> handler)
	{
		downEvent = handler;
	}

	/// <summary>
	/// A handler without an answer does not claim the press.
	/// </summary>
	public void SetDownEvent (Action<TouchWrapper> handler)
	{
		downEvent = handler == null ? null : (Func<TouchWrapper, bool>)(w => {
			handler (w);
			return false;
		});
	}

	public void SetMoveEvent (Action<TouchWrapper> handler)
	{
		moveEvent = handler;
	}

	public void SetUpEvent (Action<TouchWrapper> handler)
	{
		upEvent = handler;
	}

	public void SetClickEvent (Action<TouchWrapper> handler)
	{
		clickEvent = handler;
	}
}

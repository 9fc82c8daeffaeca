/*
 * Tracks booth page navigation on a static stack whose top is the current page, and reports moves
 * through onPageChanged as previous and destination pages. ToPage pushes a page or replaces the
 * top, and Back pops. ResetStack and Reset rebuild the stack without notifying.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoothDirector : MonoBehaviour
{
	public enum PageType
	{
		Empty,
		Main,
		Chat,
		Shop,
		Bag
	}
	public static Action<PageType, PageType> onPageChanged;
	static Stack<PageType> _pageStack = new Stack<PageType>();

	public static void Reset()
	{
		_pageStack.Clear();
	}


	public static PageType currentPage
	{
		get
		{
			if (_pageStack.Count == 0)
			{
				return PageType.Empty;
			}
			else
			{
				return _pageStack.Peek();
			}
		}
	}

	public static PageType Pop()
	{
		// Pops without notifying and throws on an empty stack.
		return _pageStack.Pop();
	}

	public static void ToCurrentPage()
	{
		if(currentPage == PageType.Empty)
		    ToPage(PageType.Main);
	    else if (onPageChanged != null)
	    {
	        // Re-announces the current page with Empty as the previous page.
	        onPageChanged(PageType.Empty, currentPage);
	    }
	}

	public static void ToPage(PageType page, bool pushCurrent = true)
	{
		if (currentPage == page)
		{
			return;
		}
		PageType prepage = PageType.Empty;
		PageType destination = page;
		if (_pageStack.Count > 0)
		{
			prepage = _pageStack.Peek();
			if (!pushCurrent)
			{
				// With pushCurrent false the top is replaced, so Back skips the replaced page.
				_pageStack.Pop();
			}
		}
		_pageStack.Push(destination);
		if (onPageChanged != null)
		{
			onPageChanged(prepage, destination);
		}
	}

	public static void ResetStack(params PageType[] pages)
	{
		_pageStack.Clear();
		for (int i = 0; i < pages.Length; ++i)
		{
			// Later arguments end on top, so the last one becomes the current page.
			_pageStack.Push(pages[i]);
		}
	}

	public static void Back()
	{
		if (_pageStack.Count == 0)
		{
			return;
		}
		// With Shop above Main this reports (Shop, Main); from a single page it reports (page,
		// Empty).
		PageType current = _pageStack.Pop();
		PageType destination = currentPage;
		if (onPageChanged != null)
		{
			onPageChanged(current, destination);
		}
	}
}

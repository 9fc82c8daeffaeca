/*
 * A static page stack for the 3v3 screens. Navigation pushes, replaces or pops a page and reports
 * each change as (from, to) through onPageChanged, with Empty meaning no page.
 */
using System;
using System.Collections.Generic;

public class Race3v3Director
{
    public static Action<PageType, PageType> onPageChanged;

    private static Stack<PageType> _pageStack = new Stack<PageType>();

    public static PageType currentPage
    {
        get
        {
            if (_pageStack.Count == 0)
            {
                return PageType.Empty;
            }
            return _pageStack.Peek();
        }
    }

    /// <summary>
    /// 重新进入时需要进行当前页面的重新定位
    /// </summary>
    public static void ToCurrentPage()
    {
        // On first entry, with an empty stack, it starts at FirstAward.
        if (currentPage == PageType.Empty)
        {
            ToPage(PageType.FirstAward, true);
            return;
        }

        if (onPageChanged != null)
        {
            // Re-announces from Empty so listeners redraw the page already on top.
            onPageChanged(PageType.Empty, currentPage);
        }
    }

    public static void ToPage(PageType to, bool pushCurrent = true)
    {
        // Navigating to the current page does nothing and raises no event.
        if (currentPage == to)
        {
            return;
        }

        var from = PageType.Empty;
        if (_pageStack.Count > 0)
        {
            from = _pageStack.Peek();
            if (!pushCurrent)
            {
                // With pushCurrent false, the top page is replaced rather than kept for Back.
                _pageStack.Pop();
            }
        }
        _pageStack.Push(to);

        if (onPageChanged != null)
        {
            onPageChanged(from, to);
        }
    }

    /// <summary>
    /// Pages are pushed in argument order, so the last one becomes current. No event is raised.
    /// </summary>
    public static void ResetStack(params PageType[] pages)
    {
        _pageStack.Clear();
        for (int i = 0; i < pages.Length; i++)
        {
            _pageStack.Push(pages[i]);
        }
    }

    public static void Back()
    {
        if (_pageStack.Count == 0)
        {
            // Backing out of an empty stack leaves the 3v3 scene.
            SceneController.Back(null);
            return;
        }

        var from = _pageStack.Pop();
        var to = PageType.Empty;

        if (_pageStack.Count > 0)
        {
            // Popping the last page reports a change to Empty.
            to = _pageStack.Peek();
        }

        if (onPageChanged != null)
        {
            onPageChanged(from, to);
        }
    }

    public enum PageType
    {
        Empty,
        FirstAward,
        Race,
        MyToolsInfo,
        Result,
        Rank,
        Replay,
    }
}

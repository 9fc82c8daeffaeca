/*
 * Keeps the menu's page history as a stack whose top is the current page. It reports moves through
 * onPageChanged with the page left, the page entered and an optional payload. ToPage and Back
 * notify; Reset, ResetStack and Pop change the stack silently. ToCurrentPage re-announces the top
 * page with Empty as its source, or opens Push when the stack is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class MenuDirector
{
    public enum PageType
    {
        Empty,
        Push,
        Main,
        Bag,
        Club,
        Chat,
        Career,
        RankRace,
        Elimination,
        DailyTask,
        Shop,
        PVP,
        PersonalRank,
        BlackShop,
        Race3v3,
        Activity,
    }

    static Stack<PageType>   _pageStack = new Stack<PageType>();

    public static Action<PageType, PageType, object> onPageChanged;

    public static void Reset()
    {
        _pageStack.Clear();
    }

    public static PageType currentPage
    {
        get
        {
            if (_pageStack.Count == 0)
                return PageType.Empty;
            return _pageStack.Peek();
        }
    }

    public static PageType Pop()
    {
        // Stack.Pop throws on an empty stack, unlike Back, which returns early.
        return _pageStack.Pop();
    }

    public static void ToCurrentPage()
    {
        if (currentPage == PageType.Empty) {
            ToPage(PageType.Push, true);
        }
        else if (onPageChanged != null) {
            onPageChanged(PageType.Empty, currentPage, null);
        }
    }

    public static void ToPage(PageType page, bool pushCurrent = true, object attached = null)
    {
        // Opening the page already on top does nothing. From [Main], ToPage(Club) gives [Main,
        // Club] and reports Main to Club; with pushCurrent false, Main is replaced instead, giving
        // [Club].
        if (currentPage == page) 
            return;

        PageType oldPage = MenuDirector.PageType.Empty;
        PageType newPage = page;
        if(_pageStack.Count > 0)
        {
            oldPage = _pageStack.Peek();
            if(! pushCurrent)
            {
                _pageStack.Pop();
            }
        }

        _pageStack.Push(newPage);
        
        if(onPageChanged != null)
        {
            onPageChanged(oldPage, newPage, attached);
        }
    }
    
    public static void ResetStack(params MenuDirector.PageType[] pages)
    {
        _pageStack.Clear();
        // Pages are pushed in argument order, so the last one becomes current.
        for (int i = 0; i < pages.Length; i++)
        {
            _pageStack.Push(pages[i]);
        }
    }
    
    public static void Back()
    {
        if (_pageStack.Count == 0)
            return;
        
        PageType from = _pageStack.Pop();
        PageType to = currentPage;
    
        if(onPageChanged != null)
        {
            onPageChanged(from, to, null);
        }
    }
}

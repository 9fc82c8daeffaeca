using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Stack of pages within the mode; onPageChanged tells the UI which page it left and which it
/// entered.
/// </summary>
public class PVPDirector
{
    public enum PageType
    {
        Empty,
        Search,
        Challenge,
        Revenge,
        Props
    }

    public static Action<PageType, PageType> onPageChanged;

    static Stack<PageType> _pageStack = new Stack<PageType>();

    public static PageType currentPage{
        get{
            if(_pageStack.Count == 0)
                return PageType.Empty;

            return _pageStack.Peek();
        }
    }

    /// <summary>
    /// Re-shows the current page with Empty as the old page, or opens Search if the stack is empty.
    /// </summary>
    public static void ToCurrentPage(){
        if(currentPage == PageType.Empty)
            ToPage(PageType.Search);
        else if(onPageChanged != null)
            onPageChanged(PageType.Empty, currentPage);
    }

    /// <summary>
    /// With pushCurrent false the top page is replaced, so Back skips it. Going to the page already
    /// on top does nothing.
    /// </summary>
    public static void ToPage(PageType to, bool pushCurrent = true){
        if(currentPage == to)
            return;

        PageType oldPage = PageType.Empty;
        if(_pageStack.Count > 0)
        {
            oldPage = _pageStack.Peek();
            if(!pushCurrent)
                _pageStack.Pop();
        }

        _pageStack.Push(to);

        if(onPageChanged != null)
            onPageChanged(oldPage, to);
    }

    /// <summary>
    /// Pushed in order, so the last argument becomes the current page. No onPageChanged event fires
    /// here.
    /// </summary>
    public static void ResetStack(params PageType[] pages){
        _pageStack.Clear();
        for(int i =0; i < pages.Length; ++i)
        {
            _pageStack.Push(pages[i]);
        }
    }

    /// <summary>
    /// With an empty stack the whole scene goes back; popping the last page reports Empty as the
    /// new page.
    /// </summary>
    public static void Back(){
        if(_pageStack.Count == 0)
        {
            SceneController.Back(null);
            return;
        }

        PageType oldPage = _pageStack.Pop();
        PageType to = PageType.Empty;

        if(_pageStack.Count > 0)
            to = _pageStack.Peek();

        if(onPageChanged != null)
            onPageChanged(oldPage, to);
    }
}

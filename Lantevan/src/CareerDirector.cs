/*
 * Keeps a static history of career pages as a stack, where the top is the page shown and an empty
 * stack reads as Page.Empty. ToPage and Back report each move to onPageChange listeners as (old
 * page, new page). CheckCarAndLoad works apart from this stack and goes through MenuDirector.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CareerDirector : MonoBehaviour
{
    public enum Page
    {
        Empty,
        Main,
        Task,
    }
    
    private static Stack<Page> _pageStack = new Stack<Page>();
    public static event Action<Page, Page> onPageChange;
    
    public static Page currentPage
    {
        get
        {
            if (_pageStack.Count == 0)
            {
                return Page.Empty;
            }
            return _pageStack.Peek();
        }
    }
    
    public static void Reset()
    {
        // Clears the history without raising onPageChange.
        _pageStack.Clear();
    }
    
    public static void ToPage(Page to)
    {
        Page from = currentPage;
        // Pushing the current page again adds a second entry, so one Back afterwards still reports
        // that page as current.
        _pageStack.Push(to);
        if (onPageChange != null)
        {
            onPageChange(from, to);
        }
    }
    
    public static void Back()
    {
        Page from = currentPage;
        // Pop throws InvalidOperationException on an empty stack; after the last entry is popped,
        // currentPage reads Page.Empty.
        _pageStack.Pop();
        Page to = currentPage;
        if (onPageChange != null)
        {
            onPageChange(from, to);
        }
    }
    
    public static bool CheckCarAndLoad(int tier)
    {
        if (GarageProfile.CheckHasEqupedCarOrPopDialog(tier))
        {
            MenuDirector.ToPage(MenuDirector.PageType.Career, true);
            return true;
        }
        return false;
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公会界面导向控制
/// </summary>
public class ClubDirector : MonoBehaviour
{
	/// <summary>
	/// 界面类型
	/// </summary>
	public enum Page
	{
		Empty,
		Create,          // 创建公会界面
		Main,            // 主界面
		Edit,            // 编辑界面
		EditLogo         // 编辑Logo界面
	}

	/// <summary>
	/// 当前界面索引表
	/// </summary>
	private static Stack<Page> _pages = new Stack<Page>();
	
	//------------------------------------------------------------------
	
	/// <summary>
    /// 页面切换
    /// </summary>
	public static event Action<Page, Page> onPageChanged = null;
	
	//------------------------------------------------------------------
	
	/// <summary>
	/// 当前界面
	/// </summary>
	public static Page currentPage
	{
		// An empty stack reads as Page.Empty rather than throwing.
		get
		{
			if (_pages.Count == 0) {
				return Page.Empty;
			} else {
				return _pages.Peek();
			}
		}
	}
	
	/// <summary>
	/// 清空当前界面索引表
	/// </summary>
	public static void Reset()
	{
		_pages.Clear();
	}

	/// <summary>
    /// 删掉最上层的界面索引（在界面资源已经有了，不加载情况下切换界面用）
    /// </summary>
	public static void Pop()
	{
		if (pageCount == 0) return;
		_pages.Pop();
	}
	
	/// <summary>
    /// 切换界面
    /// </summary>
    /// <param name="to">界面类型</param>
    /// <param name="pushCurrent">是否返回当前页面</param>
	public static void ToPage(Page to, bool pushCurrent = true)
	{
		// Captured before the pop so listeners get the page that was showing, even when it is
		// being replaced.
		var oldPage = currentPage;

		if (!pushCurrent) {
			Pop();
		}

		_pages.Push(to);

		if (onPageChanged != null)  {
			onPageChanged(oldPage, to);
		}
	}
	
	/// <summary>
	/// 返回上一界面
	/// </summary>
	public static void Back()
	{
		if (pageCount == 0) {
			return;
     	}

		var oldPage = currentPage;
		_pages.Pop();
		var newPage = currentPage;

		if (onPageChanged != null) {
			onPageChanged(oldPage, newPage);
		}
		
		// Pops again when the exposed page is the same as the one left, so repeated entries of one
		// page are skipped with one Back.
		if (oldPage == newPage) {
			Back();
		}
	}

	/// <summary>
    /// 当前界面索引的数量
    /// </summary>
    public static int pageCount
	{
		get
		{
			return _pages.Count;
		}
	}
	
	/// <summary>
	/// 完全返回上一界面
	/// </summary>
	public static void BackTotaly()
	{
		int count = pageCount;
		// The count is taken once; since Back can pop more than one entry per call, later calls
		// may find the stack empty and return early.
		for (int i = 0; i < count; i++) {
			Back();
		}
	}
}

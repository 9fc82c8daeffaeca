/*
 * Builds the shop screen for one scene and shows it only while that scene is on its Shop page.
 * Load instantiates the prefab, hooks tab selection, gift package removal and the scene's
 * page-change event, then returns the screen inactive. Entering the Shop page activates it and
 * reselects ShopController.showTabWhenLoad. OnTabSelected switches between the pack view and the
 * package panel, whose rows are rebuilt from GiftPackageController.packages.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Puts the shop screen (this sits on its root) into a scene and shows it on that scene's Shop page.
/// The screen opens on the tab ShopController.Load asked for: 0 the gold packs, 1 the cash packs,
/// 3 the gift packages.
/// </summary>
public class ShopControl : MonoBehaviour
{
	/// <summary>
	/// Tab index whose selection shows the package panel in place of the pack view.
	/// </summary>
	private const int PackageTab = 3;

	[SerializeField] private ShopView _packView;
	[SerializeField] private GameObject _packagePanel;
	[SerializeField] private GameObject PrefabPackageItem;

	private List<ShopPackageItemView> _packageItems = new List<ShopPackageItemView>();

	/// <summary>
	/// Only the given scene's page event is hooked; any scene other than Menu or Booth gets the
	/// garage's page event.
	/// </summary>
	public static ShopControl Load(SceneController.Type scene)
	{
		GameObject go = Instantiate(UIPrefabManager.Load("Commons/ShopUI", false, true)) as GameObject;
		ShopControl control = go.GetComponent<ShopControl>();
		ShopController.delegateOnTabSelected += control.OnTabSelected;
		GiftPackageController.delegateOnPackageRemoved += control.OnPackageRemoved;
		switch (scene)
		{
			case SceneController.Type.Menu:
				MenuDirector.onPageChanged += control.OnMenuPageChanged;
				break;
			case SceneController.Type.Booth:
				BoothDirector.onPageChanged += control.OnBoothPageChanged;
				break;
			default:
				GaragePageController.delegateOnPageChange += control.OnGaragePageChanged;
				break;
		}
		go.SetActive(false);
		return control;
	}

	/// <summary>
	/// Unhooks all three page events whatever Load hooked, since removing a handler that was never
	/// added leaves a C# delegate unchanged.
	/// </summary>
	private void OnDestroy()
	{
		MenuDirector.onPageChanged -= OnMenuPageChanged;
		BoothDirector.onPageChanged -= OnBoothPageChanged;
		GaragePageController.delegateOnPageChange -= OnGaragePageChanged;
		ShopController.delegateOnTabSelected -= OnTabSelected;
		GiftPackageController.delegateOnPackageRemoved -= OnPackageRemoved;
	}

	private void OnTabSelected(int tab)
	{
		// The panel shows only for tab 3; any other tab shows the pack view, with Show getting
		// false for tab 1 and true otherwise.
		_packagePanel.SetActive(tab == PackageTab);
		if (tab == PackageTab)
		{
			_packView.Hide();
			ListPackages();
		}
		else
		{
			_packView.Show(tab != 1);
		}
	}

	private void OnPackageRemoved(GiftPackageBean package)
	{
		ListPackages();
	}

	private void ListPackages()
	{
		// Old rows are destroyed first so a rebuild never stacks duplicates; with no package data
		// the panel is left empty.
		for (int i = 0; i < _packageItems.Count; i++)
			Destroy(_packageItems[i].gameObject);
		_packageItems.Clear();
		if (GiftPackageController.packages == null)
			return;
		List<GiftPackageBean> packages = GiftPackageController.packages.Packages;
		for (int i = 0; i < packages.Count; i++)
		{
			ShopPackageItemView item = (Instantiate(PrefabPackageItem) as GameObject).GetComponent<ShopPackageItemView>();
			// Rows are placed in panel space, so i 0, 1, 2 land at y 95, -100, -295.
			item.transform.parent = _packagePanel.transform;
			// One package a row, down from the top of the panel.
			item.transform.localPosition = new Vector3(0f, 95f - 195f * i, -1f);
			item.Setup(packages[i]);
			_packageItems.Add(item);
		}
	}

	/// <summary>
	/// Each adapter reduces its director's page types to leaving or entering Shop.
	/// </summary>
	private void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
	{
		OnPageChanged(from == MenuDirector.PageType.Shop, to == MenuDirector.PageType.Shop);
	}

	private void OnBoothPageChanged(BoothDirector.PageType from, BoothDirector.PageType to)
	{
		OnPageChanged(from == BoothDirector.PageType.Shop, to == BoothDirector.PageType.Shop);
	}

	private void OnGaragePageChanged(GaragePageController.PageType from, GaragePageController.PageType to)
	{
		OnPageChanged(from == GaragePageController.PageType.Shop, to == GaragePageController.PageType.Shop);
	}

	/// <summary>
	/// Leaving is handled before entering, so a Shop-to-Shop change ends active with the tab
	/// reselected.
	/// </summary>
	private void OnPageChanged(bool leaving, bool entering)
	{
		if (leaving)
		{
			gameObject.SetActive(false);
		}
		if (entering)
		{
			gameObject.SetActive(true);
			ShopController.SelectTab(ShopController.showTabWhenLoad);
		}
	}
}

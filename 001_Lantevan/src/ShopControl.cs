using UnityEngine;

/// <summary>
/// Puts the shop screen into a scene and shows it on that scene's Shop page. The screen opens on the
/// tab ShopController.Load asked for.
/// </summary>
public class ShopControl : MonoBehaviour
{
	public static ShopControl Load(SceneController.Type scene)
	{
		GameObject go = Instantiate(UIPrefabManager.Load("Commons/ShopUI", false, true)) as GameObject;
		ShopControl control = go.AddComponent<ShopControl>();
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

	private void OnDestroy()
	{
		MenuDirector.onPageChanged -= OnMenuPageChanged;
		BoothDirector.onPageChanged -= OnBoothPageChanged;
		GaragePageController.delegateOnPageChange -= OnGaragePageChanged;
	}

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

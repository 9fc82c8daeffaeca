/*
 * Builds a row of four shop entry buttons when the component wakes, each opening a shop page when
 * pressed, and lets the panel be shown or hidden. Awake creates the items and stores them in
 * _items in index order. Start then greys out the second entry until the tutorial reaches its end
 * step, so it depends on Awake having filled the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopEntryPanelView : MonoBehaviour
{
    public GameObject PrefabShopEntryItem;
	[SerializeField]
    private TextureRegion[] ShopEntryTextures;

    private List<ShopEntryItemView> _items = new List<ShopEntryItemView>();

    /// <summary>
    /// Titles and colours are read by entry index 0 to 3, so these arrays and ShopEntryTextures
    /// each need at least four entries.
    /// </summary>
    private string[] _titleNames = new string[]
    {
        StringConfig.GetString("ShopEntryTitle1"),
        StringConfig.GetString("ShopEntryTitle2"),
        StringConfig.GetString("ShopEntryTitle3"),
        StringConfig.GetString("ShopEntryTitle4"),
    };
    private Color[] _titleColors = new Color[]
    {
        new Color(254f / 255f, 242f / 255f, 176f / 255f),
        new Color(254f / 255f, 242f / 255f, 176f / 255f),
        new Color(254f / 255f, 242f / 255f, 176f / 255f),
        new Color(218f / 255f, 254f / 255f, 176f / 255f),
    };

	private void Awake()
	{
        for (int i = 0; i < 4; ++i)
        {
            CreateShopEntryItem(i);
        }
	}

    private void Start()
    {
        // Index 1 is the entry that opens the package page.
        _items[1].isGray = TutorialController.step != TutorialController.TutorialStep.End;
    }

    private void CreateShopEntryItem(int index)
    {
        var item = ((GameObject)Instantiate(PrefabShopEntryItem)).GetComponent<ShopEntryItemView>();
        item.transform.parent = transform;
        // Entries are spaced 200 apart: index 0 sits at x -300 and index 3 at x 300.
        item.transform.localPosition = new Vector3(-300f + 200f * index, 0f, -1f);

        item.SetImageRegion(ShopEntryTextures[index]);
        // The lambda captures this call's own index parameter, so each item selects its own page.
        item.SetSelectEvent(() =>
            {
                SelectShopEntryItem(index);
            });
        item.title.text = _titleNames[index];
        item.title.textMesh.Color = _titleColors[index];
        _items.Add(item);
    }

    private void SelectShopEntryItem(int index)
    {
        AudioController.PlayButtonClick();
        if (index == 0)
        {
            ShopController.ToPage(ShopController.Page.Currency);
        }
        else if (index == 1)
        {
            ShopController.ToPage(ShopController.Page.Package);
        }
        else if (index == 2)
        {
            ShopController.ToPage(ShopController.Page.VIP);
        }
        else
        {
            // Any index above 2 falls through to the free page.
            ShopController.ToPage(ShopController.Page.Free);
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Shows the remodel page's bottom menu of five slots, plus a help button. Three working buttons
 * sit between two blank slots that cannot be touched. The menu shows and hides itself through the
 * page-change event: leaving Remodel hides it and entering Remodel shows it. Show slides the menu
 * up, refreshes the customize button's red dot and reports 4 to the tutorial. Hide slides it down
 * and turns it off when the move ends.
 */
using System;
using UnityEngine;

public class RemodelEntryMenuView : MonoBehaviour
{
    public GameObject PrefabItem;

    [SerializeField]
    private TouchableObject helpImg;
    private GarageEntryItemView refitItem;

    void Awake()
    {
        // Slots 0 and 4 have no icon or label and take no touches. They fill the row so the three
        // buttons at indexes 1 to 3 sit at x -170.8, 0 and 170.8.
        CreateItem(null, 0).isTouchable = false;
        CreateItem(R.Garage_Regions.garageUpgrade, 1);
        refitItem = CreateItem(R.Garage_Regions.garage_design_color, 2);
        CreateItem(R.Garage_Regions.garage_design_license, 3);
        CreateItem(null, 4).isTouchable = false;

        GaragePageController.delegateOnPageChange += OnPageChanged;

        // The help button keeps a fixed local position and is not fitted through Camera2D, unlike
        // the menu itself.
        helpImg.transform.localPosition = new Vector3(360, 46, -6);
        helpImg.isCustomTouchBounds = true;
        // The touch area is a 60 by 60 square centred on the help button.
        helpImg.customBounds = new Rect(-30, -30, 60, 60);
        helpImg.SetDownEvent(() =>
            {
                // A press stops any running scale tween and shrinks the button to half size;
                // releasing it springs back to full size over 1 s with elastic easing.
                iTween.Stop(helpImg.gameObject);
                helpImg.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            });
        helpImg.SetUpEvent(() =>
            {
                iTween.ScaleTo(helpImg.gameObject, iTween.Hash(
                    "scale", new Vector3(1, 1, 1), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
            });
        // A click opens the refit help by default; SetHelpEvent replaces this handler.
        helpImg.SetClickEvent(() => { HelpCenter.LoadRefit(); });
    }

    void OnDestroy()
    {
        GaragePageController.delegateOnPageChange -= OnPageChanged;
    }

    void Start()
    {
        gameObject.SetActive(false);

        var topPos = Camera2D.instance.FitPosition(new Vector3(0, -380, -1));
        transform.localPosition = topPos;
    }

    private void OnPageChanged(GaragePageController.PageType currPage, GaragePageController.PageType targetPage)
    {
        // The two checks are separate, so a change from Remodel to Remodel hides and then shows
        // the menu; the Show tween is started last.
        if (currPage == GaragePageController.PageType.Remodel)
        {
            Hide();
        }
        if (targetPage == GaragePageController.PageType.Remodel)
        {
            Show();
        }
    }

    GarageEntryItemView CreateItem(string iconImg, int index)
    {
        // Blank slots pass a null icon name and get a null image instead of a load.
        TextureRegion img = iconImg == null ? null : GarageAssetManager.LoadImage(iconImg);
        var item = (Instantiate(PrefabItem) as GameObject).GetComponent<GarageEntryItemView>();
        item.Initilize(
            img,
            new Color32(0x86, 0x8c, 0x96, 255),
            new Color32(0x64, 0x6b, 0x77, 255),
            1.2f);
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(-341.6f + 170.8f * index, 48, -2 + 0.1f * index);
        // strKeys is declared lower in the class, but field initializers run before Awake, so it
        // is already filled here.
        item.label = StringConfig.GetString(strKeys[index]);
        item.SetClickEvent(() => { ToIndex(index); });
        return item;
    }

    public void SetHelpEvent(System.Action oEvent)
    {
        helpImg.SetClickEvent(oEvent);
    }

    /// <summary>
    /// Slots 0 and 4 fall to the default case and do nothing.
    /// </summary>
    private void ToIndex(int index)
    {
        switch (index)
        {
            case 1:
                GaragePageController.ToPage(GaragePageController.PageType.Upgrade);
                break;
            case 2:
                GaragePageController.ToPage(GaragePageController.PageType.DesignColorAndDecal);
                break;
            case 3:
                GaragePageController.ToPage(GaragePageController.PageType.DesignLicense);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Read by slot index; the empty strings at 0 and 4 are the label keys of the blank slots.
    /// </summary>
    private string[] strKeys = new string[] {
        string.Empty, "LabelUpgrade", "LabelCustomize",
        "LabelPlates" , string.Empty
    };

    public void Show()
    {
        gameObject.SetActive(true);
        var visualPos = Camera2D.instance.FitPosition(new Vector3(0, -240, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", visualPos, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "OnShowComplete"));
        // Only the customize slot gets a badge, and it is refreshed on every Show.
        refitItem.showRedDot = DiscountController.hasDecalSale;
    }

    private void OnShowComplete()
    {
        GarageController.AniDoneForTutorial(4);
    }

    public void Hide()
    {
        var topPos = Camera2D.instance.FitPosition(new Vector3(0, -380, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", topPos, "time", 0.5f, "oncomplete", "OnHideDone"));
    }

    private void OnHideDone()
    {
        gameObject.SetActive(false);
    }
}

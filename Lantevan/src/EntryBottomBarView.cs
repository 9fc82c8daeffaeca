/*
 * Builds the garage's six-button bottom bar and slides it on and off screen. Awake makes each
 * button from the prefab with an index from 0 to 5. The index picks the button's label key,
 * colours, position and, through ToIndex, what a click opens. Show turns the bar on, moves it up,
 * refreshes the badges on four buttons and tells the tutorial when the move ends. Hide moves the
 * bar back down and turns it off only once that move has finished.
 */
using System;
using UnityEngine;

public class EntryBottomBarView : MonoBehaviour
{
    [SerializeField]
    private GameObject PrefabMenuItem;
    private GarageEntryItemView itemRefit;
    private GarageEntryItemView itemDealer;
    private GarageEntryItemView itemClub;
    private GarageEntryItemView itemFriend;

    /// <summary>
    /// Read by button index, so its order must match the indexes passed in Awake and the cases in
    /// ToIndex.
    /// </summary>
    private string[] strKeys = new string[] {
        "LabelGarage", "LabelRefit", "LabelClub",
        "LabelFriends", "LabelDealership", "LabelRace"
    };

    void Awake()
    {
        // The garage and race buttons are not kept in fields because Show updates no badge on
        // them.
        CreateItem(R.Garage_Regions.garageMyCar, 0);
        itemRefit = CreateItem(R.Garage_Regions.garageRefit, 1);
        itemClub = CreateItem(R.Garage_Regions.garageClub, 2);
        itemFriend = CreateItem(R.Garage_Regions.garageFriend, 3);
        itemDealer = CreateItem(R.Garage_Regions.garageDeliver, 4);
        CreateItem(R.Garage_Regions.garageToRace, 5);
    }

    void Start()
    {
        // The bar starts off and parked at the same lowered position Hide moves to, so the first
        // Show slides it up from there.
        gameObject.SetActive(false);

        var bottomPos = Camera2D.instance.FitPosition(new Vector3(0, -380, -1));
        transform.localPosition = bottomPos;
    }

    private GarageEntryItemView CreateItem(string iconImg, int index)
    {
        var img = GarageAssetManager.LoadImage(iconImg);
        var item = (Instantiate(PrefabMenuItem) as GameObject).GetComponent<GarageEntryItemView>();
        // Only the race button (index 5) gets the gradual label setup with blue colours; the other
        // five share the grey pair.
        if (index != 5)
        {
            item.Initilize(
                img,
                new Color32(0x86, 0x8c, 0x96, 255),
                new Color32(0x64, 0x6b, 0x77, 255));

        }
        else
        {
            item.InitilizeForLabelGradual(
                img,
                new Color32(0x6a, 0xc6, 0xf2, 255),
                new Color32(0x3c, 0x98, 0xdd, 255),
                new Color32(0x6a, 0xc6, 0xf2, 255),
                new Color32(0x3c, 0x98, 0xdd, 255));
        }
        item.transform.parent = transform;
        // Buttons sit 143 units apart from x = -355: index 0 at -355, index 3 at 74, index 5 at
        // 360. Depth runs from -2 to -1.5 in steps of 0.1, so no two buttons share a z.
        item.transform.localPosition = new Vector3(-355 + 143 * index, 48, -2 + 0.1f * index);
        item.label = StringConfig.GetString(strKeys[index]);
        // The lambda captures this call's own index parameter, so each button routes to its own
        // case.
        item.SetClickEvent(() => { ToIndex(index); });
        return item;
    }

    private void ToIndex(int index)
    {
        switch (index)
        {
            case 0:
                GaragePageController.ToPage(GaragePageController.PageType.Main);
                break;
            case 1:
                GaragePageController.ToPage(GaragePageController.PageType.Remodel);
                break;
            case 2:
                ClubController.Load();
                break;
            case 3:
                GaragePageController.ToPage(GaragePageController.PageType.Social);
                break;
            case 4:
                // The scene stack records that the dealership was opened from the garage.
                SceneController.ToScene(SceneController.Type.Booth, null, true);
                break;
            case 5:
                // Marking this trigger is one of the conditions
                // EntryRankView.ShowTutorialHighLight checks before it shows the ranking
                // highlight.
                if (!TutorialController.IsTriggerDone(TutorialController.TriggerTutorial.GarageGoRaceBtn))
                {
                    TutorialController.MarkDone(TutorialController.TriggerTutorial.GarageGoRaceBtn);
                }
                SceneController.ToScene(SceneController.Type.Menu, null, true);
                break;
            default:
                break;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        var visualPos = Camera2D.instance.FitPosition(new Vector3(0, -240, -1));
        // The bar moves up 140 units, from y -380 to -240, before OnShowComplete runs on this
        // object.
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", visualPos, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "OnShowComplete"));
        // Badges are read again on every Show, so they reflect the controllers' values at that
        // moment.
        itemFriend.unreadCount = SocialController.friendRequestCount;
        itemClub.unreadCount = ClubController.unreadCount;
        itemRefit.showRedDot = DiscountController.hasDecalSale;
        itemDealer.showRedDot = DiscountController.hasCarSale;
    }

    private void OnShowComplete()
    {
        // Passes 3, where RemodelEntryMenuView's menu passes 4.
        GarageController.AniDoneForTutorial(3);
    }

    public void Hide()
    {
        // The bottom bar's tutorial highlight is removed before the bar slides away.
        TutorialController.UnloadEntryBottomBarHighLight();
        var topPos = Camera2D.instance.FitPosition(new Vector3(0, -380, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", topPos, "time", 0.5f, "oncomplete", "OnHideDone"));
    }

    private void OnHideDone()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Drives the social window: three tabs switch between the friend, random-user and friend-request
 * panels, and the window slides in over a BlackFade. Awake builds the tab sprites from PrefabTab
 * and wires the add-friend and refresh buttons. Show slides the window down from y 854 with iTween
 * and reselects the last tab, which is kept in a static field so it survives between openings.
 * OnShowEnd runs when the slide ends and recomputes each list's touch clip bounds once the panels
 * are in place.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;


public class SocialView : BaseMonoBehaviour
{
    /// <summary>
    /// Static, so the chosen tab carries over to later openings and other instances; valid values
    /// are 0 to 2, the indexes into texts and the tab arrays.
    /// </summary>
    private static int _tabIndex = 0;

    public static int TabIndex
    {
        get
        {
            return _tabIndex;
        }
        set
        {
            _tabIndex = value;
        }
    }

    string[] texts = { "LabelFriends", "LabelRandom", "LabelRequest" };



    [SerializeField]
    TextureRegion goldTexture;
    [SerializeField]
    TextureRegion gasTexture;

    [SerializeField]
    GameObject PrefabTab;
    [SerializeField]
    TextureRegion[] tabIconTexture;

    [SerializeField]
    public TextureRegion[] MainTabIconTexture;

    public Sprite MainTabSprite;

    private Sprite[] _tabSprites;
    public CommonButton addFriendButton;
    public CommonButton refreshButton;
    public FriendPanelView friendPanelView;
    public RandomPanelView randomPanelView;
    public RequestPanelView requestPanelView;
    public SearchFriendView searchFriendView;
    [SerializeField]
    GameObject Tab;

    private void Awake()
    {
        _tabSprites = new Sprite[3];

        for (int i = 0; i < 3; i++)
        {
            // A per-iteration copy: the click closure would otherwise share the loop variable i
            // and see 3 once the loop ends.
            int index = i;
            _tabSprites[i] = ((GameObject)Instantiate(PrefabTab)).GetComponent<Sprite>();
            _tabSprites[i].transform.parent = Tab.transform;
            // Tabs sit 200 apart from x -295, at -295, -95 and 105, each slightly further back in
            // z.
            _tabSprites[i].transform.localPosition = new Vector3(-295 + 200 * i, -40, (i * 0.1f) + 2);
            _tabSprites[i].transform.Find("Icon").GetComponent<Sprite>().SetImageRegion(tabIconTexture[index]);
            _tabSprites[i].transform.Find("Label").GetComponent<NativeTextSprite>().text = StringConfig.GetString(texts[index]);
            _tabSprites[i].touchableObject.SetClickEvent(() =>
            {
                SelectTab(index);
                AudioController.PlayTabClick();
            });
        }

        addFriendButton.touchableObject.SetClickEvent(() => searchFriendView.Show());
        refreshButton.touchableObject.SetClickEvent(() => randomPanelView.Refresh());

        // Show moves the window to y 854 before sliding, so this position applies only until the
        // first Show.
        transform.localPosition = new Vector3(0, 427, -10);
    }

    void Start()
    {
    }

    public void Hide()
    {
        BlackFade.FadeTo(0.5f, 0);
        // Stopping the tween keeps OnShowEnd from firing after the window is already hidden.
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }

    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(0, 854, -10);
        // Slides from y 854 to y -60 in half a second; iTween then calls OnShowEnd on this
        // GameObject.
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, -60, -10), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnShowEnd"));
        SelectTab(TabIndex);
        BlackFade.FadeTo(0.5f, 0.8f);
        BackController.PauseShow = true;
    }

    private void OnShowEnd()
    {
        // Recomputed after the slide, once the lists have reached their final position.
        friendPanelView.friendsList.container.UpdateChildrensTouchClipBounds();
        randomPanelView.randomList.container.UpdateChildrensTouchClipBounds();
        requestPanelView.requestList.container.UpdateChildrensTouchClipBounds();
        GarageController.AniDoneForTutorial(5);
    }

    private void SelectTab(int index)
    {
        TabIndex = index;

        for (int i = 0; i < _tabSprites.Length; i++)
        {
            // The selected tab's own sprite is hidden, and MainTabSprite is drawn in its place
            // with that tab's icon and label.
            _tabSprites[i].gameObject.SetActive(!(i == index));
        }
        _tabSprites[index].gameObject.SetActive(false);


        var trans = MainTabSprite.transform.Find("Icon");
        trans.GetComponent<Sprite>().SetImageRegion(MainTabIconTexture[index]);

        NativeTextSprite mainTabLabel = MainTabSprite.transform.Find("Label").GetComponent<NativeTextSprite>();
        mainTabLabel.text = StringConfig.GetString(texts[index]);

        // Same x as the hidden tab, so index 1 gives x -95, slightly raised and in front at z 1.
        MainTabSprite.transform.localPosition = new Vector3(-295 + 200 * index, -35, 1);
        mainTabLabel.transform.localScale = new Vector3(0.6f, 0.72f, 1);
        mainTabLabel.GetComponent<TextScaleFit>().Fit();

        // Add-friend shows only on the friends tab, refresh only on the random tab.
        addFriendButton.gameObject.SetActive(index == 0);
        refreshButton.gameObject.SetActive(index == 1);
        if (index == 0)
        {
            friendPanelView.Show();
        }
        else
        {
            friendPanelView.Hide();
        }

        if (index == 1)
        {
            randomPanelView.Show();
        }
        else
        {
            randomPanelView.Hide();
        }

        if (index == 2)
        {
            requestPanelView.Show();
        }
        else
        {
            requestPanelView.Hide();
            // While the request panel is not shown, its tab shows SocialController's friend
            // request count.
            _tabSprites[2].transform.Find("TipPointView").GetComponent<TipPointView>().number = SocialController.friendRequestCount;
        }
    }
}

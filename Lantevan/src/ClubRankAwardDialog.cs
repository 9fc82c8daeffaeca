/*
 * Modal dialog that shows a season's club ranking awards. Awake fills in the fixed text. Setup
 * wires the close button, shows the player's own award and adds one item per listed guild,
 * positioned by rank. It then switches between the has-club and no-club bars based on the player's
 * own rank. OnShow scales the dialog in while fading in the mask, and OnHide stops the scale tween
 * and deactivates the dialog.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class ClubRankAwardDialog : IDialog
{
    #region Prefab list

    public GameObject PrefabClubAwardItem;

    #endregion

    [SerializeField]
    private NativeTextSprite _season; 
    [SerializeField]
    private NativeTextSprite _clubRank;
    [SerializeField]
    private NativeTextSprite _clubAwardTitle;
    [SerializeField]
    private AwardView _clubAwardBar;
    [SerializeField]
    private NativeTextSprite _clubNoAward;
    [SerializeField]
    private Sprite _closeBtn;
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private Sprite _dialog;
    [SerializeField]
    private GameObject _hasClubBar;
    [SerializeField]
    private GameObject _noClubBar;
    [SerializeField]
    private NativeTextSprite _noClubTitle;

    void Awake()
    {
        transform.localPosition = new Vector3(0, 0, -1);
        // The mask gets a touch-down handler that returns true.
        _mask.touchableObject.SetDownEvent(() => { return true; }); 
        _clubAwardTitle.text = StringConfig.GetString("textClubReward1");
        // The two texts are width-limited, to 350 and 300 respectively.
        _clubNoAward.SetTextWithLimitWidth(StringConfig.GetString("textClubReward2"), 350);
        _noClubTitle.SetTextWithLimitWidth(StringConfig.GetString("titleClubReward1") + StringConfig.GetString("textClubReward3"), 300);
    }

    public void Setup(ClubRankAwardDialogSetting setting)
    {
        // onClose runs before Hide. When rankAwardInfo is null, only the close button is set up.
        _closeBtn.touchableObject.SetClickEvent(() =>
        {
            if (setting.onClose != null)  
                setting.onClose();
            Hide();
        });
        if (setting.rankAwardInfo != null)
        {
            SetMyClubAward(setting.rankAwardInfo.SelfAward.Type, setting.rankAwardInfo.SelfAward.Amount);
            for (int i = 0; i < setting.rankAwardInfo.GuildInfoList.Count; i++)
            {
                AddClubAwardItem(setting.rankAwardInfo.GuildInfoList[i]);
            }
            season = setting.rankAwardInfo.PubId;
            myClubRank = setting.rankAwardInfo.SelfRank;
            // A rank above zero shows the has-club bar. A rank of zero or below shows the no-club
            // bar.
            hasClub = (setting.rankAwardInfo.SelfRank > 0);
        }
    }

    private void AddClubAwardItem(Lantevan.Jallabex.Protocol.RaceBasic.SimpleGuildInfo clubInfo)
    {
        ClubAwardItemView item = (GameObject.Instantiate(PrefabClubAwardItem) as GameObject).GetComponent<ClubAwardItemView>();
        item.transform.parent = _dialog.transform;
        // Items are stacked 85 units apart, starting at y 25 for rank 1. Rank 2 sits at -60 and
        // rank 3 at -145.
        item.transform.localPosition = new Vector3(0, 25 - 85 * (clubInfo.Rank - 1), -1);
        item.rank = clubInfo.Rank;
        item.name = clubInfo.GuildName;
        item.glory = clubInfo.Glory;
        item.awardType = clubInfo.Award.Type;
        item.award = clubInfo.Award.Amount; 
        item.logoID = clubInfo.LogoId;
        item.SetClubMember(clubInfo.CurrentMembers, clubInfo.MaxMembers);
    }

    private void SetMyClubAward(AwardType awardType, int award)
    {
        // An award above zero shows the award bar. Zero or a negative amount shows the no-award
        // text instead. The type and value are assigned in both cases.
        _clubAwardBar.gameObject.SetActive(award > 0);
        _clubNoAward.gameObject.SetActive(award <= 0);
        _clubAwardBar.awardType = awardType;
        _clubAwardBar.awardValue = award;
    }

    private int season
    {
        set
        {
            // For example, 3 produces the DialogSeason string, a space, and then 3.
            _season.text = StringConfig.GetString("DialogSeason") + " " + value;
        }
    }

    private int myClubRank
    {
        set
        {
            // The rank is passed as argument 0 to the titleClubReward format string.
            _clubRank.text = string.Format(StringConfig.GetString("titleClubReward"), value);
        }
    }

    private bool hasClub
    {
        set
        {
            _hasClubBar.gameObject.SetActive(value);
            _noClubBar.gameObject.SetActive(!value);
        }
    }

    protected override void OnShow()
    {
        base.gameObject.SetActive(true);
        iTween.Stop(_dialog.gameObject);
        // The dialog scales from 0 to 1 over 0.2 seconds. Over the same time the mask alpha rises
        // from 0 to 0.7, applied through OnMaskUpdate.
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    protected override void OnHide()
    {
        // Stopping the scale tween keeps it from finishing on an object that is being deactivated.
        iTween.Stop(_dialog.gameObject);
        gameObject.SetActive(false);
    }
}

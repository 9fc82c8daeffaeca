/*
 * Builds and drives the club weekly-rank award card, which has a normal bar listing reward tiers
 * by rank range and a settlement bar listing rewarded members plus the local player's own row. The
 * normal rows and the settlement rows are each created once from prefabs and then filled by index
 * through the getters, so a generate call must come before any get. The local player's row is
 * created lazily on first use and, once a rank is set, takes the screen slot of one settlement
 * row. The isJieSuan and isJieSuanHasAward setters decide which bar, button and title are visible.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubSocialRankAwardPanelView : MonoBehaviour
{
    [SerializeField]
    private CommonButtonWithMask _getBtn;
    [SerializeField]
    private GameObject _awardBar;
    [SerializeField]
    private GameObject PrefabAwardItem;
    [SerializeField]
    private GameObject _jieSuanAwardBar;
    [SerializeField]
    private GameObject PrefabJieSuanItem;
    /// <summary>
    /// Tier rows in top-to-bottom order, built once by GenerageAwardItems.
    /// </summary>
    private List<ClubRankAwardItemView> _awardItems = new List<ClubRankAwardItemView>();
    /// <summary>
    /// Settlement rows, where index i shows rank i + 1.
    /// </summary>
    private List<ClubRankJieSuanItemView> _jieSuanItems = new List<ClubRankJieSuanItemView>();
    /// <summary>
    /// The local player's settlement row, created on the first read of myJieSuanItem.
    /// </summary>
    private ClubRankJieSuanItemView _myJieSuanItem;
    [SerializeField]
    private GameObject _normalBar; //hide when jiesuan
    [SerializeField]
    private GameObject _jieSuanBar; //show when jiesuan
    private bool _isJieSuan;
    [SerializeField]
    private CommonButtonWithMask _seasonBtn;
    [SerializeField]
    private NativeTextSprite _nextSeason;
    [SerializeField]
    private GameObject _redTitleBar;
    [SerializeField]
    private GameObject _blueTitleBar;
    [SerializeField]
    private GameObject _prizePoolBar;
    [SerializeField]
    private AwardView _prizePool;
    /// <summary>
    /// Starts true, so the get button and the red title are the default settlement look.
    /// </summary>
    private bool _isJieSuanHasAward = true;

    //My Club Award
    public void SetGetEvent(Action action)
    {
        // Replaces any earlier click handler on the button; a null action makes taps do nothing.
        _getBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }

    public bool getBtnEnable
    {
        set
        {
            _getBtn.buttonEnabled = value;
        }
    }

    public void GenerageAwardItems()
    {
        // Rows are built only once, so later calls keep the existing six.
        if (_awardItems.Count > 0)
            return;

        for (int i = 0; i < 6; i++)
        {
            ClubRankAwardItemView item = Instantiate(PrefabAwardItem).GetComponent<ClubRankAwardItemView>();
            item.transform.parent = _awardBar.transform;
            // Rows step down 49.7 units from 119.2, so row 0 sits at 119.2 and row 5 at -129.3.
            item.transform.localPosition = new Vector3(0, 119.2f -(49.7f * i), -1f);
            item.isSelected = false;
            // Only the last row has no divider line.
            item.showLine = i < 5;
            _awardItems.Add(item);
        }
    }

    public ClubRankAwardItemView GetAwardItem(int index)
    {
        return _awardItems[index];
    }

    //JieSuan Award
    public void GenerageJieSuanItems(int count)
    {
        // Once rows exist the count is ignored, so a later call with a larger count adds no rows.
        if (_jieSuanItems.Count > 0)
            return;

        for (int i = 0; i < count; i++)
        {
            ClubRankJieSuanItemView item = Instantiate(PrefabJieSuanItem).GetComponent<ClubRankJieSuanItemView>();
            item.transform.parent = _jieSuanAwardBar.transform;
            // Rows step down 58 units from 50; for example, row 2 (rank 3) sits at -66.
            item.transform.localPosition = new Vector3(0, 50 - (58 * i), -1f);
            item.rankNumber = i + 1;
            item.isSelected = false;
            _jieSuanItems.Add(item);
        }
    }

    public ClubRankJieSuanItemView GetJieSuanItem(int index)
    {
        return _jieSuanItems[index];
    }

    private ClubRankJieSuanItemView myJieSuanItem
    {
        get
        {
            if (_myJieSuanItem == null)
            {
                _myJieSuanItem = Instantiate(PrefabJieSuanItem).GetComponent<ClubRankJieSuanItemView>();
                _myJieSuanItem.transform.parent = _jieSuanAwardBar.transform;
                // Sits at y 0 until myJieSuanRank moves it onto a slot.
                _myJieSuanItem.transform.localPosition = new Vector3(0, 0, -1f);
                _myJieSuanItem.avatar.SetAvatarID(UserProfile.avatarId, UserProfile.userId, UserProfile.avatarURL, false);
                _myJieSuanItem.avatar.vipLevel = UserProfile.vipLevel;
                _myJieSuanItem.avatar.touchableObject.SetClickEvent(() =>
                        {
                            ProfileViewController.LoadMyProfileView();
                        });
                _myJieSuanItem.playerName = UserProfile.displayName;
                // Drawn as selected so it stands out from the other members.
                _myJieSuanItem.isSelected = true;
            }
            return _myJieSuanItem;
        }
    }

    /// <summary>
    /// The local row replaces one settlement row. A rank from 1 to the row count hides that rank's
    /// row and takes its position. Any other rank (zero, negative or beyond the list) hides the
    /// last row and takes its place. With 10 rows, rank 3 hides row index 2 at y -66, while rank 0
    /// or 15 hides row index 9 at y -472. With no rows built, the local row is hidden.
    /// </summary>
    public int myJieSuanRank
    {
        set
        {
            myJieSuanItem.rankNumber = value;
            int topCount = _jieSuanItems.Count;
            if (topCount > 0)
            {
                myJieSuanItem.Show();
                if (value > 0 && value < topCount + 1)
                {
                    for (int i = 0; i < topCount; i++)
                    {
                        ClubRankJieSuanItemView item = GetJieSuanItem(i);
                        if (value == i + 1)
                        {
                            item.Hide();
                            _myJieSuanItem.transform.localPosition = item.transform.localPosition;
                        }
                        else
                        {
                            item.Show();
                        }
                    }
                }
                else 
                {
                    for (int i = 0; i < topCount; i++)
                    {
                        ClubRankJieSuanItemView item = GetJieSuanItem(i);
                        if (topCount - 1 == i)
                        {
                            item.Hide();
                            _myJieSuanItem.transform.localPosition = item.transform.localPosition;
                        }
                        else
                        {
                            item.Show();
                        }
                    }
                }
            }
            else
            {
                myJieSuanItem.Hide();
            }
        }
    }

    public int myJieSuanPointNumber
    {
        set
        {
            myJieSuanItem.point = value;
        }
    }

    public void SetMyAward(AwardType awardType, int awardValue)
    {
        myJieSuanItem.SetAward(awardType, awardValue);
    }

    public bool isJieSuan
    {
        get
        {
            return _isJieSuan;
        }
        set
        {
            // The normal bar and the settlement bar are never shown together.
            _isJieSuan = value;
            _normalBar.SetActive(!value);
            _jieSuanBar.SetActive(value);
        }
    }

    public void SetSeasonEvent(Action action)
    {
        _seasonBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }

    public bool seasonBtnEnable
    {
        set
        {
            _seasonBtn.buttonEnabled = value;
        }
    }

    public int nextSeason
    {
        set
        {
            // Shows the localized season word, a space and the number, then refits the text to its
            // box.
            _nextSeason.text = StringConfig.GetString("DialogSeason") + " " + value;
            _nextSeason.GetComponent<TextScaleFit>().Fit();
        }
    }

    public bool isJieSuanHasAward
    {
        get
        {
            return _isJieSuanHasAward;
        }
        set
        {
            // True shows the get button with the red title; false shows the season button with the
            // blue title.
            _isJieSuanHasAward = value;
            _getBtn.gameObject.SetActive(value);
            _seasonBtn.gameObject.SetActive(!value);

            _redTitleBar.gameObject.SetActive(value);
            _blueTitleBar.gameObject.SetActive(!value);
        }
    }

    public void SetPrizePool(AwardType awardType, int awardValue)
    {
        _prizePool.awardType = awardType;
        _prizePool.awardValue = awardValue;
        // The text is refit after the value changes so that a longer number stays inside its box.
        _prizePool.textValue.GetComponent<TextScaleFit>().Fit();
    }
}

/*
 * Drives the daily race ranking panel. On Awake it builds three rank bonus boxes, and it fills a
 * scrolling list with one row per ranking entry plus optional divider rows. Its setters switch the
 * bonus display, the action buttons, the race limit tags and the title layout. Rows are built from
 * prefabs, given their data, then reparented into the list container. The shared highlight is
 * moved under the current user's row and taken back before the list is cleared. The bonus setters
 * index boxes 0 to 2, so they rely on Awake having added them.
 */
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceRank;
using UnityEngine;

public class DailyRankPanelView : MonoBehaviour
{
    public GameObject PrefabDailyRankItem;

	public GameObject PrefabDailyRankDivideItem;

	public UIPortraitListDefaultController dailyRankList;

    public TimeCounterView timeCounter;

    [SerializeField]
    private RacingInfoAwardView _awardView;

    [SerializeField]
    private RacingInfoAwardView _gloryBonus;

    [SerializeField]
    private Sprite _joinBtn;

    [SerializeField]
    private Sprite _achieveBtn;

    [SerializeField]
    private Sprite _exitBtn;

    [SerializeField]
    private Sprite _customizeBtn;

    [SerializeField]
    private Sprite _highLight;

    [SerializeField]
    private NativeTextSprite _rankInfo;

    [SerializeField]
    private AwardView _collectAwardView;

    [SerializeField]
    private NativeTextSprite _description;

    [SerializeField]
    private GameObject _titleAssembly;

    [SerializeField]
    private NativeTextSprite _raceName;

    [SerializeField]
    private Sprite _nameBG;

    [SerializeField]
    private Sprite _flagL;

    [SerializeField]
    private Sprite _flagR;

    [SerializeField]
    private Sprite _noNitro;

    [SerializeField]
    private Sprite _halfMile;

    [SerializeField]
    private Sprite _noTip;

    [SerializeField]
    private GameObject _topLightBar;

    [SerializeField]
    private GameObject PrefabRankBonusBox;

    [SerializeField]
    private GameObject _achieveBtnCurrencyBar;

    [SerializeField]
    private GameObject _achieveBtnChestBar;
    [SerializeField]
    private Sprite _calculatingBtn;

    /// <summary>
    /// Row that last received a touch-down; the list's move-start handler sends it a touch-up so a
    /// press is released once scrolling begins.
    /// </summary>
    private DailyRankItemView _pressedItem;
    private List<DailyRankItemView> _dailyRankItems = new List<DailyRankItemView>();
    /// <summary>
    /// Reused by SetLimit to hold only the active limit tags, in display order, so they can be
    /// centred.
    /// </summary>
    private List<Sprite> _tags = new List<Sprite>();

    public enum Status
    {
        Race = 0,
        Achieve = 1,
        Exit = 2,
        Calculating = 3
    }

    private void Awake()
    {
        // Creates the three bonus boxes that every bonus setter indexes as 0, 1 and 2; the field
        // initializer has already made the list.
        for (int i = 0; i < 3; i++)
        {
            AddRankBonusBox(i);
        }

        // Default rank ranges: box 0 shows 1–1, box 1 shows 2–3, box 2 shows 4–20. Only the first
        // box gets true for the third argument.
        SetBonusTitle(1, 1, 2, 3, 4, 20);

        // Items removed from the container are destroyed here, which is why RemoveDailyRankItems
        // moves the highlight out first.
        dailyRankList.container.delegateOnChildRemoved += OnContainerItemRemoved;

        dailyRankList.delegateOnMoveStart += delegate(TouchWrapper w)
        {
			if(_pressedItem != null)
			{
			   _pressedItem.touchableObject.NotifyUp(w);
			}
        };

        _highLight.gameObject.SetActive(false);

        _gloryBonus.awardType = AwardType.Point;

        gameObject.transform.localPosition = new Vector3(-26, -33, -10);
    }

    //设置可领取的奖励类型
    public AwardType collectAwardType
    {
        set
        {
            _collectAwardView.awardType = value;
        }
    }

    //设置可领取的奖励数量
    public int collectAwardValue
    {
        set
        {
            _collectAwardView.awardValue = value;
        }
    }

    //当前排行榜的描述
    public string description
    {
        set
        {
            _description.text = value;
        }
    }

    //判断是否为宝箱
    public bool isBonusChest
    {
        set
        {
            // Switches all three boxes between chest and non-chest display, then shows only the
            // matching bar on the achieve button.
            foreach (var item in _rankBonusBoxes)
            {
                item.isChest = value;
            }

            _achieveBtnChestBar.SetActive(value);
            _achieveBtnCurrencyBar.SetActive(!value);
        }
    }

	private List<RankBonusBoxView> _rankBonusBoxes = new List<RankBonusBoxView>();

    //设置1,2,3名奖励的Title
    public void SetBonusTitle(int firstFrom, int firstTo, int secondFrom, int secondTo, int thirdFrom, int thirdTo)
    {
        _rankBonusBoxes[0].SetRankTitle(firstFrom, firstTo, true);
        _rankBonusBoxes[1].SetRankTitle(secondFrom, secondTo, false);
        _rankBonusBoxes[2].SetRankTitle(thirdFrom, thirdTo, false);
    }

    //奖励为货币奖励时，设置1，2，3名的货币奖励值
    public void SetCurrencyBonus(AwardType awardType, int firstBonus, int secondBonus, int thirdBonus)
    {
        _rankBonusBoxes[0].SetCurrencyBonus(awardType, firstBonus);
        _rankBonusBoxes[1].SetCurrencyBonus(awardType, secondBonus);
        _rankBonusBoxes[2].SetCurrencyBonus(awardType, thirdBonus);
    }

    //奖励为积分奖励是，设置1，2，3名的积分奖励值
    public void SetPointBonus(int firstBonus, int secondBonus, int thirdBonus)
    {
        _rankBonusBoxes[0].SetPointBonus(firstBonus);
        _rankBonusBoxes[1].SetPointBonus(secondBonus);
        _rankBonusBoxes[2].SetPointBonus(thirdBonus);
    }

    //奖励为宝箱是，设置1，2，3名的宝箱类型
    public void SetChestBonusType(ChestType firstType, ChestType secondType, ChestType thirdType)
    {
        // Overwrites the per-index frame level set in AddRankBonusBox with the numeric value of
        // each chest type.
        _rankBonusBoxes[0].bgFrameLevel = (int)firstType;
        _rankBonusBoxes[1].bgFrameLevel = (int)secondType;
        _rankBonusBoxes[2].bgFrameLevel = (int)thirdType;
    }

    //奖励为宝箱是，设置1，2，3名的宝箱等级
    public void SetChestBonusLevel(int firstLevel, int secondLevel, int thirdLevel)
    {
        _rankBonusBoxes[0].chestLevel = firstLevel;
        _rankBonusBoxes[1].chestLevel = secondLevel;
        _rankBonusBoxes[2].chestLevel = thirdLevel;
    }

    //添加Title Box
    private void AddRankBonusBox(int index)
    {
        var item = (Instantiate(PrefabRankBonusBox) as GameObject).GetComponent<RankBonusBoxView>();

        item.transform.parent = _topLightBar.transform;

        item.transform.localScale = new Vector3(1, 1, 1);

        // Boxes sit 118.5 apart from x = 129, so indices 0, 1, 2 land at x 129, 247.5 and 366,
        // with z -4, -3 and -2.
        item.transform.localPosition = new Vector3(129f + 118.5f * index, -25.4f, -4 + index);

        // Initial frame level equals the box index; SetChestBonusType can later replace it.
        item.bgFrameLevel = index;
        _rankBonusBoxes.Add(item);
    }

    private void OnContainerItemRemoved(UIContainerItem item)
    {
        Destroy(item.gameObject);
    }

    //Add DailyRankItem
    public void AddDailyRankItem(int rankIndex, Lantevan.Jallabex.Protocol.RaceRank.RankBean item)
    {
        var dailyRankItemView = ((GameObject)Instantiate(PrefabDailyRankItem)).GetComponent<DailyRankItemView>();
        // Temporary parent; LayoutItemForAdd reparents the row into the list container at the end.
        dailyRankItemView.transform.parent = transform;
        dailyRankItemView.transform.localPosition = new Vector3(0, 0, 0);
        //rank
        dailyRankItemView.rankingCount = rankIndex;
        //升降次数
        dailyRankItemView.riseCount = DailyRankController.GetRankFloat(rankIndex);

        //头像 用户ID AvatarUrl
        dailyRankItemView.avatar.SetAvatarID((int)item.AvatarID, item.UserID, item.AvatarURL, false);

        //Vip
        dailyRankItemView.avatar.vipLevel = item.VipLevel;

        //User Name
        dailyRankItemView.name = item.Name;

        //光荣值
        dailyRankItemView.gloryView.reputationLevel = item.RepuLv;

        //汽车品牌
        CarDataObject carData = GameConfig.FindCarByID(item.CarID);
        if (carData != null)
        {
            dailyRankItemView.carBrand = carData.brands;
            dailyRankItemView.carType = carData.shortName;
            dailyRankItemView.carLogo.logoName = carData.logoName;
        }
        //设置本次成绩
        dailyRankItemView.bestResults = item.WholeTime / 1000f;

        //国旗
        dailyRankItemView.flagView.country = item.Country;

        //将Item推进列表
        _dailyRankItems.Add(dailyRankItemView);

        //自己, 没有排名的时候为:--
        if (item.UserID == UserProfile.userId)
        {
            // The single highlight is reparented under the current user's row at local x 39; only
            // one row can hold it at a time.
            _highLight.gameObject.SetActive(true);
            _highLight.transform.parent = dailyRankItemView.transform;
            _highLight.transform.localPosition = new Vector3(39, 0, 0);

            // A negative rankIndex means the user has no rank, so the movement is shown as 0;
            // otherwise the controller's own-rank value is used.
            if (rankIndex < 0)
                dailyRankItemView.riseCount = 0;
            else
                dailyRankItemView.riseCount = DailyRankController.selfRankFloat;

            dailyRankItemView.GetComponent<TouchableObject>().SetDownEvent(delegate
                {
                    _pressedItem = dailyRankItemView;
                });

            dailyRankItemView.GetComponent<TouchableObject>().SetClickEvent(delegate
                {
                    ProfileViewController.LoadMyProfileView();
                });
        }
        else
        {
            dailyRankItemView.GetComponent<TouchableObject>().SetDownEvent(delegate
               {
                   _pressedItem = dailyRankItemView;
               });

            dailyRankItemView.GetComponent<TouchableObject>().SetClickEvent(delegate
                {
                    // The closure captures this entry, so each row opens the profile of its own
                    // UserID.
                    ProfileViewController.LoadPlayerProfileDialog(item.UserID, true);
                });
        }

        //将Item加入到List
        LayoutItemForAdd(dailyRankItemView);
    }

    //当返回成绩个数小于关卡配置的返回个数时，插入一个空Item
    public void AddNullItem()
    {
        // Divider rows go straight into the container and are not tracked in _dailyRankItems.
        var divideItem = ((GameObject)Instantiate(PrefabDailyRankDivideItem)).GetComponent<DailyRankDivideItemView>();
        divideItem.transform.parent = dailyRankList.transform;
        divideItem.transform.localPosition = new Vector3(0, 0, 9);
		
		// DontRequireReceiver lets children that lack ChangeShaderTo be skipped without an error.
		divideItem.BroadcastMessage("ChangeShaderTo","Lantevan2D/TransColorZGreater",SendMessageOptions.DontRequireReceiver);
        dailyRankList.container.AddItem(divideItem);
    }

    //设置自己的排名
    public void SetRankInfo(int yourRanking)
    {
        // The shown rank depends on the controller's isInRank flag, not on the argument; when it
        // is false the argument is ignored and "----" follows the label.
        if (DailyRankController.isInRank)
        {
            _rankInfo.text = StringConfig.GetString("Ranking") + yourRanking;
        }
        else
        {
            _rankInfo.text = StringConfig.GetString("Ranking") + "----";
        }
    }

    //从列表中移除排行榜Item(Portrait)
    public void RemoveDailyRankItems()
    {
        // The highlight goes back under the panel before the container drops its rows, so it is
        // not destroyed along with the current user's row.
        _highLight.transform.parent = transform;
        _highLight.gameObject.SetActive(false);
        _dailyRankItems.Clear();
        dailyRankList.container.RemoveAll();
    }

    //每次向列表容器中添加一个Item
    private void LayoutItemForAdd(DailyRankItemView dailyRankItemView)
    {
        dailyRankItemView.transform.parent = dailyRankList.transform;
        dailyRankItemView.transform.localPosition = new Vector3(0, 0, 9);
		// Applies the same shader change as divider rows, to the row and all of its children.
		dailyRankItemView.BroadcastMessage("ChangeShaderTo","Lantevan2D/TransColorZGreater",SendMessageOptions.DontRequireReceiver);
        dailyRankList.container.AddItem(dailyRankItemView);
    }

    //加入比赛事件
    public void SetJoinEvent(Action action)
    {
        _joinBtn.touchableObject.SetClickEvent(action);
    }

    public void SetAchieveEvent(Action action)
    {
        _achieveBtn.touchableObject.SetClickEvent(action);
    }

    public void SetExitEvent(Action action)
    {
        _exitBtn.touchableObject.SetClickEvent(action);
    }

    public void SetCustomizeEvent(Action action)
    {
        _customizeBtn.touchableObject.SetClickEvent(action);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Resets the position set in Awake, in case it was moved while hidden.
        gameObject.transform.localPosition = new Vector3(-26, -33, -10);
    }

    //开始倒计时
    private void OnEnable()
    {
        // Runs on every activation, so each Show restarts the countdown and reapplies the
        // highlight shader.
        timeCounter.ReStartTimeCount();
        _highLight.ChangeShaderTo("Lantevan2D/TransColorZGreater");
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public Status status
    {
        set
        {
            // Exactly one of the four buttons stays active, the one matching the value; the
            // customize button is not touched here.
            _joinBtn.gameObject.SetActive(value == Status.Race);
            _achieveBtn.gameObject.SetActive(value == Status.Achieve);
            _exitBtn.gameObject.SetActive(value == Status.Exit);
		    _calculatingBtn.gameObject.SetActive(value == Status.Calculating);
        }
    }

    public void SetLimit(bool isNoNitro, bool isHalfMile, bool isNoTip)
    {
        // True when any of the three limits is set, which lifts the title to make room for the
        // tags.
        hasLimit = ((isNoNitro || isHalfMile) ? true : isNoTip);

        _noNitro.gameObject.SetActive(isNoNitro);
        _halfMile.gameObject.SetActive(isHalfMile);
        _noTip.gameObject.SetActive(isNoTip);

        _tags.Clear();

        if (isNoNitro)
            _tags.Add(_noNitro);

        if (isHalfMile)
            _tags.Add(_halfMile);

        if (isNoTip)
            _tags.Add(_noTip);

        // Centres the active tags 29 apart around x = 0: one tag sits at 0; three tags sit at -29,
        // 0 and 29. With none active, the loop does not run.
        float startX = -14.5f * (_tags.Count - 1);

        for (int i = 0; i < _tags.Count; i++)
            _tags[i].transform.localPosition = new Vector3(startX + 29 * i, 0, -1);
    }

    private bool hasLimit
    {
        set
        {
            if (value)
                _titleAssembly.transform.localPosition = new Vector3(0f, 10f, -1f);
            else
                _titleAssembly.transform.localPosition = new Vector3(0f, 0f, -1f);
        }
    }

    public string raceName
    {
        set
        {
            _raceName.text = value;

            // Text width is taken in parent space by multiplying the measured width by the label's
            // x scale.
            float textLen = _raceName.MeasureWidth(value) * _raceName.transform.localScale.x;
            float nameBarLen = _nameBG.rectangle.Size.x;
            float flagLen = _flagL.rectangle.Size.x;

            // The name background is scaled to 1.5 times the text width relative to its own width,
            // and the flags sit symmetrically 7 beyond the text edges. For text 100 and flag 20,
            // the flags are at x -67 and 67.
            _nameBG.transform.localScale = new Vector3((textLen / nameBarLen) * 1.5f, 1f, 1f);
            _flagL.transform.localPosition = new Vector3(-(textLen + flagLen) / 2f - 7f, -2f, -1f);
            _flagR.transform.localPosition = new Vector3((textLen + flagLen) / 2f + 7f, -2f, -1f);
        }
    }
}

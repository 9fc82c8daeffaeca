/*
 * Shows a slide-in panel that describes a PVP opponent and lets the player pick one of their own
 * cars for the race. Setup fills the lazily created opponent info view from the challenger record,
 * the award and the replay, then rebuilds the car list from garage settings generated with the
 * opponent car's T value. Show slides the assembly in, fades the mask up and selects the first
 * car. Select stores the chosen car in PVPController.usingCar and raises delegateOnItemSelected.
 * The race button wired in Awake moves to the props page. _settingList and _pickingCarItems must
 * stay in the same index order for Select to pair an item with its setting.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// 
/// 复仇界面
/// 
public class PVPRevengePanel : MonoBehaviour {

//--------------------------------------
// UI
//--------------------------------------
    [SerializeField] RGBARectangle _mask;
    /// <summary>
    /// Parent of all sliding content: Awake and Hide put it at local x -870, and Show tweens it to
    /// the origin.
    /// </summary>
    [SerializeField] GameObject _assembly;

    /// <summary>
    /// Instantiated on first read of pvpOpponentInfoPanel; code that uses the _pvpOpponentInfoPanel
    /// field directly needs that property to have been read once.
    /// </summary>
    [SerializeField] GameObject PrefabPVPOpponentInfoPanel;
    PVPOpponentInfoPanelView _pvpOpponentInfoPanel;

    [SerializeField] CommonButton _raceBtn; // 比赛按钮

    public GameObject PrefabPickingCarItem;
    List<PickingCarItemView> _pickingCarItems = new List<PickingCarItemView>();
    [SerializeField] UILandscapeListDefalutController _pickingCarList;
    [SerializeField] GameObject _leftMask, _rightMask;
    [SerializeField] GameObject _hasCarBar;
    [SerializeField] GameObject _noCarBar;
    [SerializeField] CommonButton _buyCarBtn; // 购车按钮
    [SerializeField] GameObject _selectCarPanel;
    /// <summary>
    /// Index-aligned with _pickingCarItems: entry i describes the view at item i.
    /// </summary>
    List<PickingCarPanelView.PickingCarItemSetting> _settingList = new List<PickingCarPanelView.PickingCarItemSetting>();


//--------------------------------------
// Data
//--------------------------------------
    bool _isECU, _isNitroCapacity, _isNitroCount, _isWheel, _isFuel;
    /// <summary>
    /// The currently highlighted item, which is unselected before the next one is highlighted.
    /// </summary>
    PickingCarItemView _selectedView;
    /// <summary>
    /// Raised by Select with the list index and that item's setting, before PVPController.usingCar
    /// is updated.
    /// </summary>
    public event Action<int, PickingCarPanelView.PickingCarItemSetting> delegateOnItemSelected;


    void Awake()
    {
        // The mask starts with alpha 0 so that Show and Hide can tween it between 0 and 0.7.
        _mask.touchableObject.SetDownEvent(()=>true);
        _mask.meshWrapper.Color = new Color(0,0,0,0);
        // Reading the property here creates the opponent view during Awake, so Setup can use the
        // backing field afterwards.
        pvpOpponentInfoPanel.transform.localPosition = new Vector3(0, 18, -1);
        _assembly.transform.localPosition = new Vector3(-870, 0, 0);

        _pickingCarList.delegateOnProgressChange += OnProgressChange;
        // When a drag starts, every list item gets NotifyTouchUp, so a touch that began on an item
        // ends before the list scrolls.
        _pickingCarList.delegateOnMoveStart += (TouchWrapper w) => {
            for(int i = 0; i < _pickingCarList.container.Count; i++)
            {
                _pickingCarList.container[i].BroadcastMessage("NotifyTouchUp", w); // clean touch trace
            }
        };

        // Default race action; a later call to SetRaceEvent sets another click handler on the same
        // button.
        SetRaceEvent(() => {
            PVPDirector.ToPage(PVPDirector.PageType.Props, true);
        });

    }

    /// <summary>
    /// Fills the opponent view, stores the award points and rebuilds the car list; it should run
    /// before Show, because Show selects index 0 of the list built here.
    /// </summary>
    public void Setup(Lantevan.Jallabex.Protocol.RaceGloryChallenge.GloryChallenger gloryChallenger, Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCAwardPair award, Lantevan.Jallabex.Protocol.Race.CarReplayData replay)
    {
        // Reading the property makes sure the view exists before the field is used directly below.
        pvpOpponentInfoPanel.Reset();

        var record = gloryChallenger.Record;
        var basic = gloryChallenger.Basic;

        _pvpOpponentInfoPanel.avatar.SetAvatarID((int)basic.AvatarId, basic.UserId, basic.AvatarURL, false);
        _pvpOpponentInfoPanel.avatar.vipLevel = basic.VipLevel;
        _pvpOpponentInfoPanel.playerName = basic.Name;
        _pvpOpponentInfoPanel.playerLevel = basic.Level;
        _pvpOpponentInfoPanel.SetReputation(basic.RepuLevel, basic.Reputation);


        // Win rate counts both challenges and defences, for example 3 challenges and 5 defences
        // with 2 and 3 wins give 5 / 8 = 0.625; with no games the rate stays 0 and no division
        // happens.
        int totalCnt = record.ChallengeCnt + record.DefenceCnt;
        float winRate = 0;
        if(totalCnt > 0) winRate = (record.DefenceWinCnt + record.ChallengeWinCnt) * 1.0f / totalCnt;

        _pvpOpponentInfoPanel.dataWinRateItem.dataScore = winRate;
        _pvpOpponentInfoPanel.dataChallengeItem.dataScore = record.ChallengeWinCnt;
        _pvpOpponentInfoPanel.dataWinRateItem.isRate = true;
        _pvpOpponentInfoPanel.dataDefenseItem.dataScore = record.DefenceWinCnt;
        _pvpOpponentInfoPanel.dataTotalItem.dataScore = totalCnt;

        var carData = GameConfig.FindCarByID(replay.CarID);
        _pvpOpponentInfoPanel.carName = carData.shortName;
        _pvpOpponentInfoPanel.carLogoName = carData.logoName;

        var profile = new CarProfile(replay, true);

        _pvpOpponentInfoPanel.powerItem.SetValue(profile.displayPower, 1500, false);
        _pvpOpponentInfoPanel.weightItem.SetValue(profile.displayWeight, 6500, false);
        _pvpOpponentInfoPanel.gripItem.SetValue(profile.displayGrip, 50000, false);
        _pvpOpponentInfoPanel.gearItem.SetValue(profile.displayGear, 500, false);
        _pvpOpponentInfoPanel.maxSpeedItem.SetValue(profile.displayTopSpeed, 15000, false);

        _pvpOpponentInfoPanel.SetAward(Lantevan.JallaBex.Protocol.Common.AwardType.Dollor, award.ChallengeBean.WinCash, award.ChallengeBean.WinGotPoint);
        _pvpOpponentInfoPanel.SetLost(Lantevan.JallaBex.Protocol.Common.AwardType.Dollor, award.ChallengeBean.LoseCash, award.ChallengeBean.LoseGotPoint);


        // Kept in static fields so that other code reading PVPController can use the stakes of
        // this challenge after the panel closes.
        PVPController.winGetPoint = award.ChallengeBean.WinGotPoint;
        PVPController.loseGetPoint = award.ChallengeBean.LoseGotPoint;

        // The displayed number is T + 1, while the car list below is generated with the raw T.
        _pvpOpponentInfoPanel.tPanel.tNumber = carData.T + 1;
        _pvpOpponentInfoPanel.tPanel.carScore = (int)profile.score;

        // The flags are cleared on each Setup so tools from an earlier opponent never carry over;
        // a null OwnedTools list leaves them all false, and tool types without a case are ignored.
        _isECU = false;
        _isNitroCapacity = false;
        _isNitroCount = false;
        _isWheel = false;
        _isFuel = false;
        if(replay.OwnedTools != null)
        {
            foreach(var toolType in replay.OwnedTools)
            {
                switch(toolType)
                {
                    case Lantevan.JallaBex.Protocol.Common.ToolType.ECU:
                        _isECU = true;
                        break;
                    case Lantevan.JallaBex.Protocol.Common.ToolType.Fuel:
                        _isFuel = true;
                        break;
                    case Lantevan.JallaBex.Protocol.Common.ToolType.NitroCapacity:
                        _isNitroCapacity = true;
                        break;
                    case Lantevan.JallaBex.Protocol.Common.ToolType.NitroCount:
                        _isNitroCount = true;
                        break;
                    case Lantevan.JallaBex.Protocol.Common.ToolType.Wheel:
                        _isWheel = true;
                        break;
                }
            }
        }


        _pvpOpponentInfoPanel.SetEnablePropItems(_isECU, _isNitroCapacity, _isNitroCount, _isWheel, _isFuel);

        int tNumber = carData.T;
        List<PickingCarPanelView.PickingCarItemSetting> settingsList = GarageProfile.GeneratePickingCarlSettingList(tNumber);
        // Only toggles the bars early; CreatePickingCarList sets the same value again from the
        // same count.
        hasCar = settingsList.Count > 0;
        // Destroys the previous items first; otherwise the new views would be appended after them
        // and the indices would no longer match _settingList.
        RemoveAll();
        CreatePickingCarList(settingsList);
    }


    /// <summary>
    /// Lazily instantiates the prefab under _assembly with unit scale and the same local position
    /// that Awake applies.
    /// </summary>
    public PVPOpponentInfoPanelView pvpOpponentInfoPanel
    {
        get
        {
            if(_pvpOpponentInfoPanel == null)
            {
                _pvpOpponentInfoPanel = ((GameObject)Instantiate(PrefabPVPOpponentInfoPanel)).GetComponent<PVPOpponentInfoPanelView>();
                _pvpOpponentInfoPanel.transform.parent = _assembly.transform;
                _pvpOpponentInfoPanel.transform.localScale = new Vector3(1, 1, 1);
                _pvpOpponentInfoPanel.transform.localPosition = new Vector3(0, 18, -1);
            }
            return _pvpOpponentInfoPanel;
        }
    }

    /// <summary>
    /// The edge masks only change when the content is wider than the viewport: progress 0 hides the
    /// left mask, 1 hides the right one, and values in between show both.
    /// </summary>
    void OnProgressChange(float progress)
    {
        if(!_pickingCarList.list.isContentFillViewPort) return;
        _leftMask.SetActive(progress > 0);
        _rightMask.SetActive(progress < 1);
    }

    /// <summary>
    /// Replaces _settingList but appends to _pickingCarItems and the container, so RemoveAll must
    /// come first for the two lists to stay aligned.
    /// </summary>
    public void CreatePickingCarList(List<PickingCarPanelView.PickingCarItemSetting> settings)
    {
        _settingList = settings;
        for(int i = 0; i < settings.Count; i++)
        {
            // Copying i gives each closure its own index; capturing the loop variable directly
            // would give every item the same final value.
            int index = i;
            PickingCarItemView itemView = CreatePickingCarItem(settings[i]);
            itemView.SetSelectEvent(()=>Select(index));
            itemView.transform.parent = _pickingCarList.transform;
            itemView.transform.localScale = new Vector3(1, 1, 1);
            itemView.transform.localPosition = new Vector3(0, 0, 9);
            _pickingCarList.container.AddItem(itemView);
            _pickingCarItems.Add(itemView);
        }

        // The list starts at its left end, so when it overflows only the right mask is shown; when
        // it fits, neither mask is shown.
        if(_pickingCarList.list.isContentFillViewPort)
        {
            _leftMask.SetActive(false);
            _rightMask.SetActive(true);
        }
        else
        {
            _leftMask.SetActive(false);
            _rightMask.SetActive(false);
        }

        if(settings.Count <= 0)
        {
            hasCar = false;
        }
        else
        {
            hasCar = true;
        }
    }

    /// <summary>
    /// The item is created under _selectCarPanel and then reparented into the list by
    /// CreatePickingCarList.
    /// </summary>
    PickingCarItemView CreatePickingCarItem(PickingCarPanelView.PickingCarItemSetting setting)
    {
        PickingCarItemView itemView = ((GameObject)Instantiate(PrefabPickingCarItem)).GetComponent<PickingCarItemView>();
        itemView.isInTraining = true;
        itemView.transform.parent = _selectCarPanel.transform;
        itemView.transform.localPosition = Vector3.zero;
        itemView.assemblySize = new Vector2(0.75f, 0.75f);
        itemView.carID = setting.carID;
        itemView.tNumber = setting.tNumber;
        itemView.carScore = setting.carScore;
        itemView.carType = setting.carType;
        itemView.brandLogo.logoName = setting.logoName;
        return itemView;
    }

    /// <summary>
    /// Indices past the end are ignored, so on an empty list the Select(0) in Show does nothing (0
    /// &gt; -1).
    /// </summary>
    public void Select(int index)
    {
        if(index > _settingList.Count - 1) return;

        if(_selectedView != null) _selectedView.MakeUnSelected();
        _selectedView = _pickingCarItems[index];
        _selectedView.MakeSelected();

        if(delegateOnItemSelected != null) delegateOnItemSelected(index, _settingList[index]);

        // The car is looked up in the garage by the setting's carID.
        PVPController.usingCar = GarageProfile.FindCar(_settingList[index].carID);
    }

    /// <summary>
    /// Linear scan that returns the first index whose carID matches, or -1 when none does.
    /// </summary>
    public int IndexOfCarID(int carID)
    {
        for(int i = 0; i < _settingList.Count; i++)
        {
            if(_settingList[i].carID == carID) return i;
        }
        return -1;
    }

    /// <summary>
    /// Destroys the item GameObjects and empties the container; _settingList is left as it is until
    /// the next CreatePickingCarList.
    /// </summary>
    public void RemoveAll()
    {
        for(int i = 0; i < _pickingCarItems.Count; i++) Destroy(_pickingCarItems[i].gameObject);
        _pickingCarItems.Clear();

        _pickingCarList.container.RemoveAll();
    }

    /// <summary>
    /// The wrapper turns a null action into a no-op click.
    /// </summary>
    public void SetRaceEvent(Action action)
    {
        _raceBtn.touchableObject.SetClickEvent(()=>{
            if(action != null) action();
        });
    }

    /// <summary>
    /// Write-only: shows exactly one of the two bars, and refreshes the items' touch clip bounds
    /// when cars exist.
    /// </summary>
    public bool hasCar
    {
        set
        {
            _hasCarBar.SetActive(value);
            _noCarBar.SetActive(!value);

            if(value) UpdateChildrensTouchClipBounds();
        }
    }

    public void SetBuyCarEvent(Action action)
    {
        _buyCarBtn.touchableObject.SetClickEvent(()=>{
            if(action != null) action();
        });
    }



    /*
     * Movements
     * =================================================
     */

    void UpdateChildrensTouchClipBounds()
    {
        _pickingCarList.container.UpdateChildrensTouchClipBounds();
    }


    /// <summary>
    /// The mask fades from its current alpha to 0.7 while the assembly moves to the origin, both in
    /// 0.2 s; the clip bounds are refreshed only when the move finishes, because the item positions
    /// change during the slide.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        iTween.ValueTo(gameObject,
            iTween.Hash("from", _mask.meshWrapper.Color.a,
                "to", 0.7f,
                "time", 0.2f,
                "onupdate", "OnMaskUpdate"));
        iTween.MoveTo(_assembly, iTween.Hash(
            "position", new Vector3(0, 0, 0),
            "islocal", true,
            "time", 0.2f,
            "oncomplete", "UpdateChildrensTouchClipBounds",
            "oncompletetarget", gameObject));
        Select(0);
    }

    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0,0,0,alpha);
    }

    /// <summary>
    /// Reverse of Show; the GameObject is deactivated only after the slide-out completes.
    /// </summary>
    public void Hide()
    {
        iTween.ValueTo(gameObject,
            iTween.Hash("from", _mask.meshWrapper.Color.a,
                "to", 0,
                "time", 0.2f,
                "onupdate", "OnMaskUpdate"));
        iTween.MoveTo(_assembly, iTween.Hash(
            "position", new Vector3(-870, 0, 0),
            "islocal", true,
            "time", 0.2f,
            "oncomplete", "OnHideComplete",
            "oncompletetarget", gameObject));
    }

    void OnHideComplete()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the mask to transparent and places the assembly at x -970 immediately, with no tween,
    /// and leaves the GameObject active.
    /// </summary>
    public void QuickHide()
    {
        _mask.meshWrapper.Color = new Color(0,0,0,0);
        _assembly.transform.localPosition = new Vector3(-970, 0, 0);
    }

}

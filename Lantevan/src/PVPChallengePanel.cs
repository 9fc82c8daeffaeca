/*
 * Slides a PVP opponent panel in from the left over a darkening mask, showing the opponent's
 * profile, record, car stats and challenge rewards, with buttons to search again or go on to race
 * preparation. Awake parks the assembly off-screen behind a transparent mask and creates the
 * opponent info child through the lazy property. Setup fills that child from the challenger, award
 * and replay data, colours each car stat against the player's equipped car, stores the win/lose
 * points on PVPController and records which tools the opponent owns. Show and Hide run paired
 * iTween fades and moves, whose callbacks named by string set the mask alpha and toggle the avatar
 * or the panel's active state.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.RaceGloryChallenge;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

public class PVPChallengePanel : MonoBehaviour
{
	[SerializeField]
	private RGBARectangle			_mask;
	[SerializeField]
	private GameObject			    _assembly;
	[SerializeField]
	private GameObject              PrefabPVPOpponentInfoPanel;
    /// <summary>
    /// Created on first read of pvpOpponentInfoPanel; Setup, Show and OnShowComplete then read this
    /// field directly, relying on Awake having gone through the property first.
    /// </summary>
    private PVPOpponentInfoPanelView   _pvpOpponentInfoPanel;
	[SerializeField]
	private GameObject				_searchBtnBar;
	[SerializeField]
	private CommonButton            _searchBtn;
	[SerializeField]
	private AwardView				_searchPrice;
	[SerializeField]
	private GameObject				_raceBtnBar;
	[SerializeField]
	private CommonButton			_raceBtn;

	/// <summary>
	/// Flags for the opponent's owned tools, rebuilt from the replay on each Setup and passed
	/// together to SetEnablePropItems.
	/// </summary>
	private bool _isECU = false;
	private bool _isNitroCapacity = false;
	private bool _isNitroCount = false;
	private bool _isWheel = false;
	private bool _isFuel = false;
	private MyCarInfoPanelView _myCarInfo;

	void Awake()
	{
		// The mask gets a down handler that returns true and starts fully transparent; Show later
		// fades its alpha up to 0.7.
		_mask.touchableObject.SetDownEvent(()=>{return true;});
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		// Reading the property here creates the info panel, so later direct field access finds it;
		// x = -870 is the same off-screen spot Hide slides back to.
		pvpOpponentInfoPanel.transform.localPosition = new Vector3(0, 18f, -1);
		_assembly.transform.localPosition = new Vector3(-870, 0, 0);

		// Price starts at 0 until Setup computes the real search cost; the default Race handler
		// opens the Props page and Search opens the Search page, and callers can pass other
		// actions through SetRaceEvent and SetSearchEvent.
		SetSearchPrice(AwardType.Dollor, 0);
		SetRaceEvent(()=>{ 
			PVPDirector.ToPage(PVPDirector.PageType.Props, true);
		});
		SetSearchEvent(()=>{
			PVPDirector.ToPage(PVPDirector.PageType.Search, false);
		});
	}

	public PVPOpponentInfoPanelView pvpOpponentInfoPanel
	{
		get 
        {
            if (_pvpOpponentInfoPanel == null)
            {
                // The new instance is parented under _assembly so it moves with the slide tweens,
                // and its scale and position are set again after the reparent.
                _pvpOpponentInfoPanel = (Instantiate(PrefabPVPOpponentInfoPanel) as GameObject).GetComponent<PVPOpponentInfoPanelView>();
                _pvpOpponentInfoPanel.transform.parent = _assembly.transform;
                _pvpOpponentInfoPanel.transform.localScale = new Vector3(1, 1, 1);
                _pvpOpponentInfoPanel.transform.localPosition = new Vector3(0, 18f, -1);
            }
            return _pvpOpponentInfoPanel; 
        }
	}

    public void SetSearchEvent(Action onSearch)
    {
        // A null onSearch is kept and checked on each click, so the button then does nothing.
        _searchBtn.touchableObject.SetClickEvent(() =>
            {
                if (onSearch != null) onSearch();
            });
    }

    public void SetSearchPrice(AwardType priceType, int price)
    {
        _searchPrice.awardType = priceType;
        _searchPrice.awardValue = price;

        // Offsets the icon left by half the scaled text width plus 28; for text 40 wide at scale
        // 1, x = (40 + 28) / -2 = -34.
        float x = (_searchPrice.textValue.textMesh.LocalSize.x * _searchPrice.textValue.transform.localScale.x + 28) / -2;
        _searchPrice.icon.transform.localPosition = new Vector3(x, -12.5f, -2f);
        _searchPrice.transform.localPosition = new Vector3(12f, 0, 0);
    }

    public void SetRaceEvent(Action onRace)
    {
        _raceBtn.touchableObject.SetClickEvent(() =>
        {
            if (onRace != null) onRace();
        });
    }

    public void Setup(GloryChallenger gloryChallenger, GCAwardPair award, CarReplayData replay)
    {
        pvpOpponentInfoPanel.Reset();
        GCTierRecord record = gloryChallenger.Record;
        GCUserBasic basic = gloryChallenger.Basic;
        _pvpOpponentInfoPanel.avatar.SetAvatarID((int)basic.AvatarId, basic.UserId, basic.AvatarURL, false);
        _pvpOpponentInfoPanel.avatar.vipLevel = basic.VipLevel;
        _pvpOpponentInfoPanel.playerName = basic.Name;
        _pvpOpponentInfoPanel.playerLevel = basic.Level;
        _pvpOpponentInfoPanel.SetReputation(basic.RepuLevel,basic.Reputation);
        // 基础信息
        int total = record.ChallengeCnt + record.DefenceCnt;
        // Win rate counts both challenge and defence wins, e.g. 3 + 2 wins over 10 fights gives
        // 0.5; with no fights the division is skipped and the rate stays 0.
        float rate = 0;
        if (total > 0)
            rate = (record.DefenceWinCnt + record.ChallengeWinCnt) * 1f / total;
        _pvpOpponentInfoPanel.dataWinRateItem.dataScore = rate;
        _pvpOpponentInfoPanel.dataWinRateItem.isRate = true;
        _pvpOpponentInfoPanel.dataDefenseItem.dataScore = record.DefenceWinCnt;
        _pvpOpponentInfoPanel.dataChallengeItem.dataScore = record.ChallengeWinCnt;
        _pvpOpponentInfoPanel.dataTotalItem.dataScore = total;
        // 赛车信息
        CarDataObject data = GameConfig.FindCarByID(replay.CarID);
        _pvpOpponentInfoPanel.carName = data.shortName;
        _pvpOpponentInfoPanel.carLogoName = data.logoName;
        CarProfile carProfile = new CarProfile(replay, true);
        _pvpOpponentInfoPanel.powerItem.SetValue(carProfile.displayPower, 1500, false);
        _pvpOpponentInfoPanel.weightItem.SetValue(carProfile.displayWeight, 6500, false);
        _pvpOpponentInfoPanel.gripItem.SetValue(carProfile.displayGrip, 50000, false);
        _pvpOpponentInfoPanel.gearItem.SetValue(carProfile.displayGear, 500, false);
        _pvpOpponentInfoPanel.maxSpeedItem.SetValue(carProfile.displayTopSpeed, 15000, false);

        CarProfile ownCarProfile = UserProfile.equipedCar;
        // Green means the opponent's value is at least the player's for power, grip and top speed,
        // and at most for weight and gear; equal values are green.
        _pvpOpponentInfoPanel.powerItem.valueColor = carProfile.displayPower >= ownCarProfile.displayPower ? Color.green : Color.red;
        _pvpOpponentInfoPanel.weightItem.valueColor = carProfile.displayWeight <= ownCarProfile.displayWeight ? Color.green : Color.red;
        _pvpOpponentInfoPanel.gripItem.valueColor = carProfile.displayGrip >= ownCarProfile.displayGrip ? Color.green : Color.red;
        _pvpOpponentInfoPanel.gearItem.valueColor = carProfile.displayGear <= ownCarProfile.displayGear ? Color.green : Color.red;
        _pvpOpponentInfoPanel.maxSpeedItem.valueColor = carProfile.displayTopSpeed >= ownCarProfile.displayTopSpeed ? Color.green : Color.red;

        //战胜积分（赢-金钱）
        _pvpOpponentInfoPanel.SetAward(AwardType.Dollor, award.ChallengeBean.WinCash, award.ChallengeBean.WinGotPoint);
        // 失败积分（输-积分）
        _pvpOpponentInfoPanel.SetLost(AwardType.Dollor, award.ChallengeBean.LoseCash, award.ChallengeBean.LoseGotPoint);

        // Stored in static fields so code outside this panel can read the points after Setup.
        PVPController.winGetPoint = award.ChallengeBean.WinGotPoint;
        PVPController.loseGetPoint = award.ChallengeBean.LoseGotPoint;

        // T is shown one-based: a car with T 0 is displayed as 1.
        _pvpOpponentInfoPanel.tPanel.tNumber = data.T + 1;
        _pvpOpponentInfoPanel.tPanel.carScore = (int)carProfile.score;

        // The search cost is based on the player's own car T, not the opponent's.
        SetSearchPrice(AwardType.Dollor, PVPController.GetSearchCost(ownCarProfile.T));

        // Clearing first means a replay with null OwnedTools shows no tools, and no flag set by an
        // earlier Setup carries over.
        _isECU = false;
        _isNitroCapacity = false;
        _isNitroCount = false;
        _isWheel = false;
        _isFuel = false;
        if (replay.OwnedTools != null)
        {
            foreach (ToolType item in replay.OwnedTools)
            {
                // Unlisted tool types are ignored, and a repeated tool just sets the same flag
                // again.
                switch (item)
                {
                    case ToolType.ECU:
                        _isECU = true;
                        break;

                    case ToolType.Fuel:
                        _isFuel = true;
                        break;
                    case ToolType.NitroCapacity:
                        _isNitroCapacity = true;
                        break;

                    case ToolType.NitroCount:
                        _isNitroCount = true;
                        break;

                    case ToolType.Wheel:
                        _isWheel = true;
                        break;

                    default:
                        break;
                }
            }
        }

        _pvpOpponentInfoPanel.SetEnablePropItems(_isECU, _isNitroCapacity, _isNitroCount, _isWheel, _isFuel);
    }

    public void Show(bool hideAvatar = true)
    {
        this.gameObject.SetActive(true);
        // With hideAvatar true the avatar stays hidden during the slide and OnShowComplete shows
        // it when the move ends; with false it shows at once.
        if (hideAvatar)
        {
            _pvpOpponentInfoPanel.avatar.Hide();
        }
        else
        {
            _pvpOpponentInfoPanel.avatar.Show();
        }
        // Both tweens last 0.75 s and the fade starts from the current alpha, so a Show started
        // during a Hide continues from where the mask is.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", _mask.meshWrapper.Color.a, "to", 0.7f, "time", 0.75f, "onupdate", "OnMaskUpdate"));
        iTween.MoveTo(_assembly, iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "time", 0.75f, "oncomplete", "OnShowComplete", "oncompletetarget", this.gameObject));

        AudioController.Play("pvpShow");
    }

    private void OnShowComplete()
    {
        _pvpOpponentInfoPanel.avatar.Show();
    }

    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    public void Hide()
    {
        // The panel stays active during the 0.2 s slide and is deactivated only in OnHideComplete.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", _mask.meshWrapper.Color.a, "to", 0f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
        iTween.MoveTo(_assembly, iTween.Hash("position", new Vector3(-870, 0, 0), "islocal", true, "time", 0.2f, "oncomplete", "OnHideComplete", "oncompletetarget", this.gameObject));
    }

    void OnHideComplete()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the hidden state at once with no tweens and leaves the GameObject active.
    /// </summary>
    public void QuickHide()
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		_assembly.transform.localPosition = new Vector3(-970, 0, 0);
	}

	public MyCarInfoPanelView myCarInfo
	{
		get {
			// Loaded on first access and parented under _assembly at a fixed offset and 1.3 scale,
			// so it slides in and out with the opponent panel.
			if (_myCarInfo == null)
			{
				_myCarInfo = MyCarInfoPanelView.Load();
				_myCarInfo.transform.parent = _assembly.transform;
				_myCarInfo.transform.localPosition = new Vector3(-350, -188, -1);
				_myCarInfo.transform.localScale = new Vector3 (1.3f, 1.3f, 1f);
				
			}
			return _myCarInfo; 
		}
	}


}

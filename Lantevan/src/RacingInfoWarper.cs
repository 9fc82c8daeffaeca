/*
 * Wraps one server RacingInfo, a rank race or elimination race, together with the tier it was
 * listed under. Config header and store fields are exposed as properties, and several are written
 * back into the same store object. The countdown targetTime is fixed at setup from SecondRemain
 * and only moves when Setup or UpdateStoreInfo runs again. Award helpers read per-rank awards from
 * the config and the player's current award from the store, reporting amounts of a main award type
 * chosen by priority. ToRankRaceConfig and ToEliminationRaceConfig pack this into menu entry
 * configs whose onGo is OnGoRace.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;
public class RacingInfoWarper {
	private RacingInfo _racingInfo;
	private System.DateTime _targetTime;
	private int _tier;

    private StoreAdvertiseInfo _adsInfo;
	public RacingInfoWarper(int tier, RacingInfo info) {
		_tier = tier;
		Setup(info);
	}

    public StoreAdvertiseInfo adsInfo
    {
        get { return _adsInfo; }
        set { _adsInfo = value; }
    }

    void Setup(RacingInfo info)
    {
        _racingInfo = info;
        // With SecondRemain 3600 read at 10:00 local time, targetTime becomes 11:00.
        _targetTime = System.DateTime.Now + System.TimeSpan.FromSeconds(info.StoreInfo.SecondRemain);
    }

    public void ReqFromServer(bool is3v3, System.Action onDone = null)
    {
        DRNetwork.RequestOneRacingInfo(raceInfoID, is3v3, (rsp) =>
        {
            // The response replaces the whole wrapped RacingInfo and resets targetTime. The tier
            // from the constructor is kept.
            Setup(rsp);
            if (null != onDone)
            {
                onDone();
            }
        });
    }

    public void UpdateStoreInfo(StoreRacingInfo store)
    {
        // Only the store part is swapped; the config header is left as it was.
        _racingInfo.StoreInfo = store;
        
        _targetTime = System.DateTime.Now + System.TimeSpan.FromSeconds(store.SecondRemain);
    }

	public int myRank {
		get {
			return raw.StoreInfo.RankInRace;
		}
		set {
			raw.StoreInfo.RankInRace = value;
		}
	}

    public int unlockNpcGlobalIndex
    {
        get
        {
            // Normally the config's CareerUnlockNum. For a new user in tier 0 it is fixed at 4 for
            // rank races and 7 for eliminations; other race types keep the config value.
            int ret = _racingInfo.ConfigHeader.CareerUnlockNum;
            if (TutorialData.isNewUser && tier == 0)
            {
                if (raceType == RacingType.RankRace)
                {
                    ret = 4;
                }
                else if (raceType == RacingType.Elimination)
                {
                    ret = 7;
                }
            }
            
            return ret;
        }
    }

	public Color color {
		get {
			return OperatorUtil.IntToColor(_racingInfo.ConfigHeader.Color);
		}
	}
	public bool isHalfMile {
		get {
			return _racingInfo.ConfigHeader.RaceLen == RacingLen.HalfMile;
		}
	}
	public bool noPrompt {
		get {
			return !_racingInfo.ConfigHeader.HasOperation;
		}
	}
	public bool noNitrous {
		get {
			return !_racingInfo.ConfigHeader.UseN;
		}
	}
	public RacingLen raceLen {
		get {
			return _racingInfo.ConfigHeader.RaceLen;
		}
	}
	public int reputationLevel {
		get {
			return _racingInfo.StoreInfo.RepuLv;
		}
	}
	public int oilCost {
		get {
			return _racingInfo.ConfigHeader.BodyExpense;
		}
	}
	public int unlockNPCIndex {
		get {
			// Global indices come five per career tier: 7 gives NPC index 2 in tier 1, and 4 gives
			// index 4 in tier 0.
			return unlockNpcGlobalIndex % 5;
		}
	}
	public int unlockNPCTier {
		get {
			return unlockNpcGlobalIndex / 5;
		}
	}
	public bool isUnlocked{
		get{
			int tier = unlockNPCTier;
			int index = unlockNPCIndex;
			CareerTierWrapper tierInfo = CareerData.GetCareerInTier(tier);
			// A locked career tier locks the race, and a passed tier unlocks it. Otherwise the
			// tier's unlockNpcIndex must exceed this race's index, so global index 7 needs
			// unlockNpcIndex of 3 or more in tier 1.
			if(!tierInfo.isUnlocked){
				return false;
			}
			if(tierInfo.isPassed){
				return true;
			}
			return tierInfo.unlockNpcIndex > index;
		}
	}

	public CarProfile equipedCar {
		get {
			return GarageProfile.FindCarByUUID(_racingInfo.StoreInfo.CarUUID, false);
		}
	}

	public void SetEquipedCar(string carUUID) {
		_racingInfo.StoreInfo.CarUUID = carUUID;
	}

	public Award myAward {
		get {
			return _racingInfo.StoreInfo.CurrentAward;
		}
		set {
			_racingInfo.StoreInfo.CurrentAward = value;
		}
	}

	public int GetMyAwardValue() {
		// Same switch as GetRankAward(rank, type), but on the store's current award for
		// mainAwardType. No award, or a type with no case such as All, gives 0.
		Award award = myAward;
		if (null == award) {
			return 0;
		}
		switch(mainAwardType) {
		case AwardType.Dollor:
			return award.Dollor;
		case AwardType.Gold:
			return award.Gold;
		case AwardType.Point:
			return award.Point;
		case AwardType.Chest:
			if(null == award.Chest || award.Chest.Count <= 0) {
				return 0;
			}
			return award.Chest[0].Count;
		}
		return 0;
	}

	public long GetMyChestAward() {
		Award award = myAward;
		if(null == award) {
			return 0;
		}
		// The first chest's composite id, which is passed to BagUtil for chest type and level.
		// Gives 0 with no award or no chest.
		if(null != award.Chest && award.Chest.Count > 0) {
			return award.Chest[0].CompositeId;
		}
		return 0;
	}

	public void ResetToNew() {
		// Clearing the UUID makes isJoined false, and status Joining makes the next OnGoRace check
		// and deduct fuel again.
		raceUUID = null;
		_racingInfo.StoreInfo.RaceStatus = RacingStatus.Joining;
	}

	public int tier {
		get {
			return _tier;
		}
	}
	public string title {
		get {
			return _racingInfo.ConfigHeader.Title;
		}
	}
	public string raceUUID {
		get {
			return _racingInfo.StoreInfo.RacingUuid;
		}
		set {
			_racingInfo.StoreInfo.RacingUuid = value;
		}
	}
	public int raceInfoID {
		get {
			return _racingInfo.ConfigHeader.RacingInfoID;
		}
	}

	public RacingInfo raw {
		get {
			return _racingInfo;
		}
	}

	public bool isJoined {
		get {
			return !string.IsNullOrEmpty(raceUUID);
		}
	}

	public int raceCntRemain {
		get {
			return _racingInfo.StoreInfo.RemainRaceCnt;
		}
	}

	public int raceCntMax {
		get {
			return _racingInfo.ConfigHeader.MaxRaceCnt;
		}
	}
	public System.DateTime targetTime {
		get {
			return _targetTime;
		}
	}
	public RacingStatus raceStatus {
		get {
			return _racingInfo.StoreInfo.RaceStatus;
		}
		set {
			_racingInfo.StoreInfo.RaceStatus = value;
		}
	}
	public void OnGoRace() {
		// Fuel is checked only from Joining, and oilCost is deducted only once the join callback
		// runs; other statuses rejoin without charging. A true result from the fuel check stops
		// before any join request. Race types other than RankRace and Elimination do nothing.
		if(raceStatus == RacingStatus.Joining) {
			if(UserProfile.CheckIsFuelShortOrPopDialog(oilCost)) {
				return;
			}
			if(raceType == RacingType.RankRace) {
				DailyRankController.JoinDailyRank(this, (obj) => {
					UserProfile.fuel -= oilCost;
					MenuDirector.ToPage(MenuDirector.PageType.RankRace, true, null);
				});
			}
			else if(raceType == RacingType.Elimination) {
				EliminationMatchController.JoinEliminationRacing(this, (obj) => {
					UserProfile.fuel -= oilCost;
					MenuDirector.ToPage(MenuDirector.PageType.Elimination, true, null);
				});
			}
		}
		else {
			if(raceType == RacingType.RankRace) {
				DailyRankController.JoinDailyRank(this, (obj) => {
					MenuDirector.ToPage(MenuDirector.PageType.RankRace, true, null);
				});
			}
			else if(raceType == RacingType.Elimination) {
				EliminationMatchController.JoinEliminationRacing(this, (obj) => {
					MenuDirector.ToPage(MenuDirector.PageType.Elimination, true, null);
				});
			}
		}
	}
	public RacingType raceType {
		get {
			return _racingInfo.ConfigHeader.Type;
		}
	}
	public AwardType mainAwardType{
		get{
			// Priority is Chest, then Gold, then Dollor. A race with none of them reports All, for
			// which the award getters return 0.
			if(HasAwardType(AwardType.Chest)) {
				return AwardType.Chest;
			}
			else if(HasAwardType(AwardType.Gold)) {
				return AwardType.Gold;
			}
			else if(HasAwardType(AwardType.Dollor)) {
				return AwardType.Dollor;
			}
			return AwardType.All;
		}
	}

	public int awardRankCapacity {
		get;
		set;
	}

	public List<int> rankRange {
		get {
			// A new list on each call, holding the RankAward keys in the map's enumeration order.
			List<int> range = new List<int>();
			range.AddRange(_racingInfo.ConfigHeader.RankAward.Keys);
			return range;
		}
	}

	public int GetMainAwardValue(int rank) {
		AwardType awardType = mainAwardType;
		return GetRankAward(rank, awardType);
	}
	public bool HasAwardType(AwardType type) {
		return _racingInfo.ConfigHeader.AwardTypeSet.Contains(type);
	}

	public Award GetRankAward(int rank) {
		// Null when the config has no award map or no entry for the rank.
		if(null != _racingInfo.ConfigHeader.RankAward && _racingInfo.ConfigHeader.RankAward.ContainsKey(rank)) {
			return _racingInfo.ConfigHeader.RankAward[rank];
		}
		return null;
	}

	public long GetRankChestAward(int rank) {
		Award award = GetRankAward(rank);
		// Gives 0 when the rank has no award, but -1 when it has one without chests;
		// GetMyChestAward returns 0 in both cases.
		if(null == award) {
			return 0;
		}
		if(null != award.Chest && award.Chest.Count > 0) {
			return award.Chest[0].CompositeId;
		}
		return -1;
	}

	public int GetRankAward(int rank, AwardType type) {
		Award award = GetRankAward(rank);
		if(null == award) {
			return 0;
		}
		switch(type) {
		case AwardType.Dollor:
			return award.Dollor;

		case AwardType.Gold:
			return award.Gold;

		case AwardType.Point:
			return award.Point;

		case AwardType.Chest:
			if(null == award.Chest || award.Chest.Count <= 0) {
				return 0;
			}
			return award.Chest[0].Count;
		case AwardType.IllegalCoin:
			return award.IllegalCoin;
		}
		return 0;
	}
	// (AwardType awardType) => { return true }
	// should return true to quit enum
	public void ForEachAwardType(System.Func<AwardType, bool> onAction) {
		foreach(AwardType type in _racingInfo.ConfigHeader.AwardTypeSet) {
			if(onAction(type)) {
				break;
			}
		}
	}

	public MenuRightEntryBarView.RankRaceConfig ToRankRaceConfig() {
		MenuRightEntryBarView.RankRaceConfig rankRaceConfig = new MenuRightEntryBarView.RankRaceConfig();
		rankRaceConfig.isLocked = !isUnlocked;
		rankRaceConfig.title = _racingInfo.ConfigHeader.Title;
		rankRaceConfig.rank = _racingInfo.StoreInfo.RankInRace;
		// Negative once targetTime has passed.
		rankRaceConfig.timeSpan = targetTime - System.DateTime.Now;
		// Ranks 1 to 3 are read from the config. A rank missing there gives value 0 and chest id
		// 0.
		rankRaceConfig.firstReward = new RaceRewardWrapper(mainAwardType, GetMainAwardValue(1), BagUtil.GetChestType(GetRankChestAward(1)), BagUtil.GetChestLevel(GetRankChestAward(1)));
		rankRaceConfig.secondReward = new RaceRewardWrapper(mainAwardType, GetMainAwardValue(2), BagUtil.GetChestType(GetRankChestAward(2)), BagUtil.GetChestLevel(GetRankChestAward(2)));
		rankRaceConfig.thirdReward = new RaceRewardWrapper(mainAwardType, GetMainAwardValue(3), BagUtil.GetChestType(GetRankChestAward(3)), BagUtil.GetChestLevel(GetRankChestAward(3)));
		rankRaceConfig.myReward = new RaceRewardWrapper(mainAwardType, GetMyAwardValue(), BagUtil.GetChestType(GetMyChestAward()), BagUtil.GetChestLevel(GetMyChestAward()));

		// ToAward and Exit both show Finished. A status without a case leaves state as the new
		// config object had it.
		switch(raceStatus) {
		case RacingStatus.Joining:
			rankRaceConfig.state = RankRaceState.BeforeRace;
			break;

		case RacingStatus.Racing:
			rankRaceConfig.state = RankRaceState.Racing;
			break;

		case RacingStatus.Awarding:
			rankRaceConfig.state = RankRaceState.Caculating;
			break;

		case RacingStatus.ToAward:
			rankRaceConfig.state = RankRaceState.Finished;
			break;

		case RacingStatus.Frozen:
			rankRaceConfig.state = RankRaceState.Frozen;
			break;

		case RacingStatus.Exit:
			rankRaceConfig.state = RankRaceState.Finished;
			break;
		}
		
		rankRaceConfig.onGo = this.OnGoRace;
		return rankRaceConfig;
	}

	public MenuRightEntryBarView.EliminationRaceConfig ToEliminationRaceConfig() {
		MenuRightEntryBarView.EliminationRaceConfig config = new MenuRightEntryBarView.EliminationRaceConfig();
		config.isLocked = !isUnlocked;
		config.title = _racingInfo.ConfigHeader.Title;
		// Eliminations show remaining and maximum race counts and only the first-place reward.
		config.leftRaceCount = raceCntRemain;
		config.maxRaceCount = raceCntMax;
		config.firstReward = new RaceRewardWrapper(mainAwardType, GetMainAwardValue(1), BagUtil.GetChestType(GetRankChestAward(1)), BagUtil.GetChestLevel(GetRankChestAward(1)));
		config.onGo = this.OnGoRace;
		return config;
	}

	public bool hasCarLimit {
		get {
			// True only for a non-null, non-empty CarLimit list.
			if(null != _racingInfo.ConfigHeader.CarLimit) {
				if(carLimitCount > 0) {
					return true;
				}
				return false;
			}
			return false;
		}
	}

	public int carLimitCount {
		get {
			if(null != _racingInfo.ConfigHeader.CarLimit) {
				return _racingInfo.ConfigHeader.CarLimit.Count;
			}
			return 0;
		}
	}

	public int GetCarLimitID(int index) {
		// Out-of-range indices are clamped: with three limits, -2 reads entry 0 and 5 reads entry
		// 2. No limits gives -1.
		if(carLimitCount <= 0) {
			return -1;
		}
		if(index < 0) {
			index = 0;
		}
		else if(index > carLimitCount - 1) {
			index = carLimitCount - 1;
		}
		return _racingInfo.ConfigHeader.CarLimit[index];
	}

	public bool hasOwnedAllLimitCars {
		get {
			// True with no car limit; otherwise true only when GarageProfile owns every listed car
			// profile id.
			if(null != _racingInfo.ConfigHeader.CarLimit) {
				if(carLimitCount > 0) {
					int notOwnedNum = 0;
					for(int i = 0; i < carLimitCount; i++) {
						int carProfileId = _racingInfo.ConfigHeader.CarLimit[i];
						if(GarageProfile.IsOwned(carProfileId)) {
							continue;
						}
						notOwnedNum++;
					}
					if(notOwnedNum > 0) {
						return false;
					}
					return true;
				}
				return true;
			}
			return true;
		}
	}
}

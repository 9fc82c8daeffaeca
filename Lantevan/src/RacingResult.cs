/// <summary>
/// The outcome of one race: RacingObserver fills the performances, replay and status when the
/// race ends, and the race type's binding adds the server's awards before NotifyFinalEnd.
/// </summary>
public class RacingResult
{
    public enum Status
    {
        Unknown,
        Win,
        Lose
    }

    public Status status;
    public CarReplay myReplay;
    public RacingPerformanceData myPerformance;
    public RacingPerformanceData oppPerformance;
    public CarProfile oppCarProfile;

    // Award of a ladder, PVP or 3v3 race.
    public int bonusDollor;
    public int bonusGold;
    public int perfectStartDollor;
    public int perfectShiftDollor;
    public int greatShiftDollor;
    public int goodShiftDollor;
    public int decalBonusDollar;
    public int pvpWinDollar;
    public int bonusExp;
    public int bonusReputation;
    public bool showPVPResult;
    public int originalLevel;
    public int originalExp;
    public int newLevel;
    public int newExp;
    public int levelUpBonusDollar;
    public int levelUpBonusGold;

    // Award of a training race.
    public bool isCompleted;
    public int awardCoins;
    public int awardGems;
    public int awardHonor;
    public int awardItemId;
    public int awardItemCount;
    public int awardScore;
    public int awardExp;
    public int previousLevel;
    public int previousExp;
    public int levelUpCoins;
    public int levelUpGems;
    public int levelUpItem;
    public TrainingInfo trainingInfo;
    public Stats stats;

    // Result of a challenge race.
    public Avatar myAvatar;
    public Avatar enemyAvatar;
    public int myFinalDistance;
    public int myFinalSpeed;
    public int myFinalAvgSpeed;
    public int myFinalTime;
    public int myTotalLaps;
    public int myPracticeCash;
    public int myPracticeCoin;
    public int myPracticeExp;
    public int myRank;
    public int mytotalGems;

    public int totalDollor
    {
        get
        {
            return bonusDollor + perfectStartDollor + perfectShiftDollor + greatShiftDollor + goodShiftDollor
                + decalBonusDollar + pvpWinDollar + levelUpBonusDollar;
        }
    }

    public int totalGold { get { return bonusGold + levelUpBonusGold; } }

    public int practiceCash { get { return myPracticeCash; } }

    public class TrainingInfo
    {
        public int chapterId;
        public int stageId;
        public int difficulty;
    }

    public class Stats
    {
        public float finishTime;
    }

    public class Avatar
    {
        public int userId;
        public int revengeCount;
    }
}

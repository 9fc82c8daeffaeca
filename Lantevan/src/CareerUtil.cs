using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Career races: how hard an NPC is for the player's car, and starting a race against one.
/// </summary>
public static class CareerUtil
{
    /// <summary>
    /// Difficulty from the ratio of the player's car score to the NPC car's: from 1.1 NORMAL,
    /// from 1.0 CHALLENGE, from 0.9 HARD, below that EXTREME. The bands are the same in every tier.
    /// </summary>
    public static int CalculateHardLevel(int tier, float myScore, float raceScore)
    {
        float ratio = myScore / raceScore;
        if (ratio >= 1.1f) return (int)DifficultyLevel.NORMAL;
        if (ratio >= 1.0f) return (int)DifficultyLevel.CHALLENGE;
        if (ratio >= 0.9f) return (int)DifficultyLevel.HARD;
        return (int)DifficultyLevel.EXTREME;
    }

    /// <summary>
    /// Races car against the NPC of level, which drives by the level's launch and shift levels.
    /// The caller has checked the fuel; it is taken here.
    /// </summary>
    public static void ToCareer(CarProfile car, CareerLevelWrapper level)
    {
        AISetting ai = new AISetting();
        ai.mode = AIMode.HalfAuto;
        ai.bootLevel = level.aiBootLevel;
        ai.gearMinLevel = level.aiMinShiftLevel;
        ai.gearMaxLevel = level.aiMaxShiftLevel;
        UserProfile.fuel -= CareerData.careerOilCost;
        RacingLoadSetting setting = new RacingLoadSetting(RacingType.General, false, RacingLen.ForthMile, ai);
        setting.myCarProfile = car;
        setting.oppCarProfile = level.carProfile;
        setting.myInfo = PlayerInfo.FromCurrentUserProfile();
        setting.oppInfo = new PlayerInfo(0, level.NPC.NPCName, new ReputationLevel(), level.NPC.NPCAvatarID, null, 0, true);
        SceneController.ToScene(SceneController.Type.RaceNight, setting, true, SceneLoadType.Scene);
    }
}

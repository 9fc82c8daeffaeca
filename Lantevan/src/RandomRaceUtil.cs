using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Starts the tier's random race: the player's equipped car against the random NPC's car, driven
/// by the computer.
/// </summary>
public static class RandomRaceUtil
{
    public static void ToRace(int tier)
    {
        if (UserProfile.CheckIsFuelShortOrPopDialog(CareerData.randomOilCost)) return;
        RandomRaceData.RandomRaceTier race = RandomRaceData.GetRandomRaceTier(tier);
        UserProfile.fuel -= CareerData.randomOilCost;
        RacingLoadSetting setting = new RacingLoadSetting(RacingType.RandomRace, false, RacingLen.ForthMile, new AISetting());
        setting.myCarProfile = GarageProfile.GetEquipedCar(tier);
        setting.oppCarProfile = race.Car;
        setting.myInfo = PlayerInfo.FromCurrentUserProfile();
        setting.oppInfo = new PlayerInfo(0, race.Npc.NPCName, new ReputationLevel(), race.Npc.NPCAvatarID, null, 0, true);
        SceneController.ToScene(SceneController.Type.RaceNight, setting, true, SceneLoadType.Scene);
    }
}

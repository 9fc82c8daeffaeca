using Lantevan.Jallabex.Protocol.Race;

/// <summary>
/// Starts the tier's taste race: a test run, alone on the track, in the car on offer.
/// </summary>
public static class TasteRaceUtil
{
    public static void ToRace(int tier)
    {
        if (UserProfile.CheckIsFuelShortOrPopDialog(CareerData.tasteOilCost)) return;
        UserProfile.fuel -= CareerData.tasteOilCost;
        RacingLoadSetting setting = new RacingLoadSetting(RacingType.General, false, RacingLen.ForthMile);
        setting.myCarProfile = TasteRaceData.GetTasteRaceTier(tier).Car;
        setting.myInfo = PlayerInfo.FromCurrentUserProfile();
        SceneController.ToScene(SceneController.Type.RaceNight, setting, true, SceneLoadType.Scene);
    }
}

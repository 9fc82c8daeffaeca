using Lantevan.Jallabex.Protocol.RaceCareer;
using Lantevan.Jallabex.Protocol.RaceTraining;

/// <summary>
/// One training race the server unlocked: which NPC it is (avatars of it and its neighbours, its
/// league of five), the car offered in it with its figures, the player as the driver, its
/// reward and what the NPC says.
/// </summary>
public class Training
{
    public const int NPCsPerLeague = 5;

    public class Key
    {
        public int NPCId;
        public int LeagueId;
        public int Avatar;
        public int NextAvatarId;
        /// <summary>
        /// Below 0 for the first NPC.
        /// </summary>
        public int PreviewAvatarId;
    }

    public class DriverInfo
    {
        public int Level;
        public int Exp;
        public int UserHeadAvatar;
    }

    public class CarInfo
    {
        public string Name;
        public int Level;
        public string UserName;
        public int Refine;
    }

    public class CarOffer
    {
        public CarInfo Car;
        public int Power;
        public int Weight;
        public float GripPercent;
        public int BoxType;
        public int UseColor;
    }

    public Key TrainingId;
    public DriverInfo Driver;
    public CarOffer Car;
    public int Price;
    public int PriceDollar;
    public string RaceContent;

    public Training(TrainingRaceDetail race)
    {
        int id = race.TrainingLevel;
        TrainingId = new Key { NPCId = id, LeagueId = id / NPCsPerLeague, Avatar = id, NextAvatarId = id + 1, PreviewAvatarId = id - 1 };
        Driver = new DriverInfo { Level = UserProfile.level, Exp = UserProfile.exp, UserHeadAvatar = UserProfile.avatarId };
        CarProfile profile = CarProfile.FromNPCData(new NPCCar
        {
            CarID = race.CarType, Level = race.Level, EngineTAdd = race.EngineTAdd, TurboTAdd = race.TurboTAdd,
            IntakeTAdd = race.IntakeTAdd, GearAdd = race.GearAdd, Color = race.Color, DecalID = race.DecalId
        });
        Car = new CarOffer
        {
            Car = new CarInfo { Name = profile.name, Level = id, UserName = race.LicenseText },
            Power = profile.displayPower,
            Weight = profile.displayWeight,
            GripPercent = profile.displayGrip,
            BoxType = profile.displayGear,
            UseColor = race.Color
        };
        Price = race.BonusGold;
        PriceDollar = race.BonusDollor;
        RaceContent = race.TalkMessage;
    }
}

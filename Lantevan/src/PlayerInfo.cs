/// <summary>
/// Holds one player's identity and display data for races and chat. All values are set in the
/// constructor and none can be changed afterward. Static factories build an instance from the
/// current user's profile or from several protocol user records, and ToIMUser converts it back to
/// the chat protocol form. Every factory shown marks the player as not an NPC.
/// </summary>
public class PlayerInfo
{
    private int _userID;
    private string _displayName;
    private Lantevan.JallaBex.Protocol.Common.ReputationLevel _reputationLevel;
    private int _avatarID;
    private string _avatarURL;
    private bool _isNpc;

    /// <summary>
    /// The gloryLevel argument is stored as the reputation level. vipLevel and isNPC default to 0
    /// and false.
    /// </summary>
    public PlayerInfo(int userID, string displayName, Lantevan.JallaBex.Protocol.Common.ReputationLevel gloryLevel, int avatarID, string avatarURL, int vipLevel = 0, bool isNPC = false)
    {
        _userID = userID;
        _displayName = displayName;
        _reputationLevel = gloryLevel;
        _avatarID = avatarID;
        _avatarURL = avatarURL;
        this.vipLevel = vipLevel;
        _isNpc = isNPC;
    }

    public bool isNPC
    {
        get {
            return _isNpc;
        }
    }

    public int vipLevel
    {
        get;
        private set;
    }

    public string displayName
    {
        get {
            return _displayName;
        }
    }

    public Lantevan.JallaBex.Protocol.Common.ReputationLevel reputationLevel
    {
        get {
            return _reputationLevel;
        }
    }

    public int avatarID
    {
        get {
            return _avatarID;
        }
    }

    public int userID
    {
        get {
            return _userID;
        }
    }

    public string avatarURL
    {
        get {
            return _avatarURL;
        }
    }

    public Lantevan.JallaBex.Protocol.Common.IMUser ToIMUser()
    {
        Lantevan.JallaBex.Protocol.Common.IMUser user = new Lantevan.JallaBex.Protocol.Common.IMUser();
        // Byte casts keep only the low 8 bits, so an avatar ID or VIP level above 255 wraps in the
        // converted user.
        user.AvatarId = (byte)avatarID;
        user.AvatarUrl = avatarURL;
        user.RepuLevel = reputationLevel;
        user.Name = displayName;
        user.UserId = userID;
        user.VipLevel = (byte)vipLevel;
        return user;
    }

    public static PlayerInfo FromCurrentUserProfile()
    {
        // Uses the current user's best reputation level, not any other level the profile may hold.
        return new PlayerInfo(UserProfile.userId, UserProfile.displayName, UserProfile.bestReputationLevel, UserProfile.avatarId, UserProfile.avatarURL, UserProfile.vipLevel, false);
    }

    public static PlayerInfo FromEliminationUser(Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingUser user)
    {
        // A default-constructed ReputationLevel is stored, so reputationLevel carries only default
        // values for these players.
        return new PlayerInfo(user.UserId, user.Name, new Lantevan.JallaBex.Protocol.Common.ReputationLevel(), user.AvatarId, user.AvatarUrl, user.VipLevel, false);
    }

    public static PlayerInfo FromGCUserBasic(Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCUserBasic user)
    {
        return new PlayerInfo(user.UserId, user.Name, user.RepuLevel, user.AvatarId, user.AvatarURL, user.VipLevel, false);
    }

    /// <summary>
    /// Copies the same fields ToIMUser writes, so a round trip keeps them, except that isNPC always
    /// comes back false.
    /// </summary>
    public static PlayerInfo FromIMUser(Lantevan.JallaBex.Protocol.Common.IMUser user)
    {
        return new PlayerInfo(user.UserId, user.Name, user.RepuLevel, user.AvatarId, user.AvatarUrl, user.VipLevel, false);
    }
}

/*
 * Holds the settings for one race scene: its type, length, replay mode, optional AI and both
 * sides' player info. The car profile and tools of each side can be set directly. When a side's
 * profile or tools were never set but that side has a replay, they are built from the replay the
 * first time they are read and then cached.
 */
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// What a race scene is loaded with (SceneController.ToScene's attached object; RacingController
/// forwards it). A side that only has a replay gets its car and tools from that replay.
/// </summary>
public class RacingLoadSetting
{
    /// <summary>
    /// A quarter mile expressed in metres.
    /// </summary>
    public const float QuarterMile = 402.336f;

    private CarProfile _myCarProfile;
    private CarProfile _oppCarProfile;
    private ToolsInfo _myTools;
    private ToolsInfo _oppTools;

    public RacingType racingType;
    public RacingLen racingLength;
    public bool isReplayMode;
    public AISetting AISetting;
    /// <summary>
    /// Nitro and the operator tip are on unless the caller turns them off.
    /// </summary>
    public bool isNitroEnable = true;
    public bool hasOperatorTip = true;
    public bool autoStart;
    public PlayerInfo myInfo;
    public PlayerInfo oppInfo;
    public CarReplay myReplay;
    public CarReplay oppReplay;

    public RacingLoadSetting(RacingType racingType, bool isReplayMode, RacingLen racingLength, AISetting aiSetting = null)
    {
        this.racingType = racingType;
        this.isReplayMode = isReplayMode;
        this.racingLength = racingLength;
        AISetting = aiSetting;
    }

    /// <summary>
    /// Passing an AISetting is what turns on AI for the race.
    /// </summary>
    public bool isAIEnable { get { return AISetting != null; } }

    /// <summary>
    /// Track length in metres.
    /// </summary>
    public float racingLengthNumber { get { return racingLength == RacingLen.HalfMile ? 2 * QuarterMile : QuarterMile; } }

    public CarProfile myCarProfile
    {
        get
        {
            // The profile is built from the replay only on the first read. If the replay is set
            // later, a read that first returned null will build it then, but a profile that was
            // already built or set directly is kept.
            if (_myCarProfile == null && myReplay != null) _myCarProfile = new CarProfile(myReplay.data, true);
            return _myCarProfile;
        }
        // Setting a profile directly overrides the replay, since the getter then never rebuilds
        // it.
        set { _myCarProfile = value; }
    }

    public CarProfile oppCarProfile
    {
        get
        {
            if (_oppCarProfile == null && oppReplay != null) _oppCarProfile = new CarProfile(oppReplay.data, true);
            return _oppCarProfile;
        }
        set { _oppCarProfile = value; }
    }

    public ToolsInfo myTools
    {
        get
        {
            // This works like the car profile: the tools are built from the replay once, and only
            // if none were set.
            if (_myTools == null && myReplay != null) _myTools = ToolsOf(myReplay);
            return _myTools;
        }
        set { _myTools = value; }
    }

    public ToolsInfo oppTools
    {
        get
        {
            if (_oppTools == null && oppReplay != null) _oppTools = ToolsOf(oppReplay);
            return _oppTools;
        }
        set { _oppTools = value; }
    }

    private static ToolsInfo ToolsOf(CarReplay replay)
    {
        var tools = new ToolsInfo();
        // A replay without owned tools still yields an empty ToolsInfo instead of null.
        if (replay.data.OwnedTools != null)
        {
            foreach (ToolType tool in replay.data.OwnedTools)
            {
                tools.Add(tool);
            }
        }
        return tools;
    }
}

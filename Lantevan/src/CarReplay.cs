/// <summary>
/// Records and plays back a timed list of car inputs (gear shifts and nitro) held in a protocol
/// replay object, along with the car's setup. Recording appends operators with times stored as
/// whole milliseconds. Playback walks the list with a cursor that only moves forward, so operators
/// must be in ascending time order and Reset must be called before replaying from the start.
/// CheckOperator fires by elapsed time, while ApplyOperator uses the racing clock plus the frame
/// delta and splits that frame at the event time. SetDataFromProfile fills the same object with the
/// car's build.
/// </summary>
public class CarReplay
{
    /// <summary>
    /// Operator type codes stored in CarOperator.OpType and returned by CheckOperator.
    /// </summary>
    public const int TYPE_SHIFT = 0;
    public const int TYPE_NITRO = 1;

    /// <summary>
    /// Position of the next operator to play; advanced by CheckOperator and ApplyOperator, set back
    /// to zero by Reset.
    /// </summary>
    private int _operatorIndex;
    private Lantevan.Jallabex.Protocol.Race.CarReplayData _data;

    /// <summary>
    /// Holds the passed object itself, so operators added here also appear in the caller's data.
    /// </summary>
    private CarReplay(Lantevan.Jallabex.Protocol.Race.CarReplayData data)
    {
        _data = data;
    }

    /// <summary>
    /// A new recording starts with an empty operator list and a fresh GUID string as its Uuid.
    /// </summary>
    public CarReplay()
    {
        _data = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
        _data.Operators = new System.Collections.Generic.List<Lantevan.Jallabex.Protocol.Race.CarOperator>();
        _data.Uuid = System.Guid.NewGuid().ToString();
    }

    /// <summary>
    /// Returns null for null input, so callers must check before use.
    /// </summary>
    public static CarReplay From(Lantevan.Jallabex.Protocol.Race.CarReplayData replayData)
    {
        if (replayData == null)
        {
            return null;
        }

        CarReplay cr = new CarReplay(replayData);

        return cr;
    }

    public void AddShiftOperator(float time)
    {
        Lantevan.Jallabex.Protocol.Race.CarOperator op = new Lantevan.Jallabex.Protocol.Race.CarOperator();
        // Seconds become whole milliseconds, truncated: 2.5009 s is stored as 2500.
        op.Time = (int)(time * 1000);
        op.OpType = TYPE_SHIFT;

        // Appended without sorting; playback assumes calls come in time order.
        _data.Operators.Add(op);
    }

    public void AddNitroOperator(float time)
    {
        Lantevan.Jallabex.Protocol.Race.CarOperator op = new Lantevan.Jallabex.Protocol.Race.CarOperator();
        op.Time = (int)(time * 1000);
        op.OpType = TYPE_NITRO;

        _data.Operators.Add(op);
    }

    public Lantevan.Jallabex.Protocol.Race.CarReplayData data
    {
        get {
            return _data;
        }
    }

    public int StartR
    {
        get {
            return _data.StartR;
        }
        set {
            _data.StartR = value;
        }
    }

    public void SetDataFromProfile(CarProfile cp, ToolsInfo tools)
    {
        _data.CarID = (short)cp.typeID;
        _data.Color = OperatorUtil.ColorToInt(cp.color);
        _data.DecalID = (short)cp.decalId;
        int[] lv = cp.GetLevelArray();
        _data.Level = new System.Collections.Generic.List<byte>();
        for (int i = 0; i < lv.Length; ++i)
        {
            // The byte cast keeps only the low 8 bits, so a level above 255 wraps.
            _data.Level.Add((byte)lv[i]);
        }
        _data.EngineTAdd = cp.GetBasicEngineTAdd(cp.engineLevel);
        _data.TurboTAdd = cp.GetBasicTurboTAdd(cp.turboLevel);
        _data.IntakeTAdd = cp.GetBasicIntakeTAdd(cp.intakeLevel);
        _data.GearAdd = cp.GetBasicGearAdd(cp.gearLevel);
        _data.Score = (int)cp.score;
        
        // With null tools, OwnedTools keeps whatever value it already had.
        if (tools != null)
        {
            _data.OwnedTools = new Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType>();
            foreach (var tool in tools.GetSet())
            {
                _data.OwnedTools.Add(tool);
            }
        }
        
        _data.OpitimizeAdd = new System.Collections.Generic.Dictionary<Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly, double>();
        // Seven slots are created up front so the loop can assign by index 0 to 6, each index cast
        // to a CarAssembly value.
        _data.CpntStrenLv = new System.Collections.Generic.List<byte>{ 0, 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < 7; ++i)
        {
            Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly ca = (Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly)i;
            _data.OpitimizeAdd.Add(ca, cp.GetAssemblyOptimizeAdd(ca));
            _data.CpntStrenLv[i] = (byte)cp.GetQualityLevel(ca);
        }

        _data.FitCpnt = new Thrift.Collections.THashSet<Lantevan.Jallabex.Protocol.RaceBasic.CarComponent>();
        cp.ForEachEquipedMaterials((obj)=> {
            _data.FitCpnt.Add(obj);
        });
    }

    /// <summary>
    /// Only empties the list; the playback cursor keeps its value.
    /// </summary>
    public void ClearOperator()
    {
        _data.Operators.Clear();
    }

    public void Reset()
    {
        _operatorIndex = 0;
    }

    public int operatorIndex
    {
        get {
            return _operatorIndex;
        }
    }

    public int operatorCount
    {
        get {
            return _data.Operators.Count;
        }
    }

    public int CheckOperator(float timePassed)
    {
        // At most one operator fires per call. The 0.0001 s tolerance lets an operator at 1500 ms
        // fire once timePassed reaches 1.4999, despite float rounding. Returns -1 when nothing is
        // due or the list is used up.
        if (operatorCount > _operatorIndex && timePassed >= (_data.Operators[_operatorIndex].Time / 1000.0f - 0.0001f))
        {
            byte optype = _data.Operators[_operatorIndex].OpType;
            ++_operatorIndex;
            return optype;
        }
        return -1;
    }


    public bool ApplyOperator(System.Action<float, float, byte> func)
    {
        // An empty replay never fires.
        if (operatorCount == 0)
        {
            return false;
        }
        // Fires when the operator's time falls on or before the end of the current frame.
        if (operatorCount > _operatorIndex && RacingObserver.timeSinceRacingStart + UnityEngine.Time.deltaTime >= _data.Operators[_operatorIndex].Time / 1000.0f)
        {
            // With a race time of 1.00 s, a delta of 0.02 s and an operator at 1010 ms, timePassed
            // is 0.01 and oldTimeScale is 0.01. These are the parts of the frame before and after
            // the event.
            float timePassed = RacingObserver.timeSinceRacingStart + UnityEngine.Time.deltaTime - _data.Operators[_operatorIndex].Time / 1000.0f;
            float oldTimeScale = UnityEngine.Time.deltaTime - timePassed;
            func(oldTimeScale, timePassed, _data.Operators[_operatorIndex].OpType);
            ++_operatorIndex;
            return true;
        }
        return false;
    }
}

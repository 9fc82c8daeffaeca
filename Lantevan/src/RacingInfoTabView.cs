using UnityEngine;

/// <summary>
/// One tier tab of the racing info panel: its tier label, a mark for the tier's race status and a
/// highlight while selected.
/// </summary>
public class RacingInfoTabView : BaseMonoBehaviour
{
    public enum Status
    {
        BeforeRacing,
        WithEvent,
        Racing,
        RacingAndEventHappen,
        Hurry,
        Award,
        Exit
    }

    [SerializeField]
    private NativeTextSprite _title;
    /// <summary>
    /// One mark per Status, indexed by its value.
    /// </summary>
    [SerializeField]
    private GameObject[] _statusMarks;
    [SerializeField]
    private GameObject _selected;

    private Status _status;

    public int LeagueIndex
    {
        set { _title.text = "T" + (value + 1); }
    }

    public Status ViewStatus
    {
        get { return _status; }
        set
        {
            _status = value;
            for (int i = 0; i < _statusMarks.Length; i++)
            {
                _statusMarks[i].SetActive(i == (int)value);
            }
        }
    }

    public bool ViewSelected
    {
        set { _selected.SetActive(value); }
    }
}

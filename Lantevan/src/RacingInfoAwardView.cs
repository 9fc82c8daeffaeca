using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The top-three award strip of a ranking: one award slot per rank (slot 0 is first place), all of
/// one award type, with the date the ranking closes.
/// </summary>
public class RacingInfoAwardView : MonoBehaviour
{
    [SerializeField]
    private AwardView[] _awards;
    [SerializeField]
    private NativeTextSprite _endTime;

    public AwardType awardType
    {
        set
        {
            foreach (var award in _awards)
            {
                award.awardType = value;
            }
        }
    }

    public void SetAwardValue(int index, int value)
    {
        _awards[index].awardValue = value;
    }

    public DateTime Endtime
    {
        set { _endTime.text = value.ToString("yyyy-MM-dd HH:mm"); }
    }
}

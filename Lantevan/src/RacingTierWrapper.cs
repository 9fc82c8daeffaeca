using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;

/// <summary>
/// One tier's leagues (RacingInfos) by race info id, as the server sent them, and whether the
/// player has reached the tier in the career.
/// </summary>
public class RacingTierWrapper
{
    private int _tier;
    private Dictionary<int, RacingInfoWarper> _leagues = new Dictionary<int, RacingInfoWarper>();

    public RacingTierWrapper(int tier, RacingTier raw)
    {
        _tier = tier;
        if (raw.RacingInfoMap != null)
        {
            foreach (var pair in raw.RacingInfoMap)
            {
                _leagues[pair.Key] = new RacingInfoWarper(tier, pair.Value);
            }
        }
    }

    public IEnumerable<int> Keys { get { return _leagues.Keys; } }

    /// <summary>
    /// Null for a league this tier does not have.
    /// </summary>
    public RacingInfoWarper GetLeagueInfo(int raceInfoID)
    {
        RacingInfoWarper league;
        _leagues.TryGetValue(raceInfoID, out league);
        return league;
    }

    public bool isUnlocked
    {
        get
        {
            CareerTierWrapper career = CareerData.GetCareerInTier(_tier);
            return career != null && career.isUnlocked;
        }
    }

    /// <summary>
    /// Refreshes every league of the tier from the server, then calls onDone once all have
    /// answered (at once for a tier with none).
    /// </summary>
    public void SyncFromServer(Action onDone)
    {
        int waiting = _leagues.Count;
        if (waiting == 0)
        {
            onDone();
            return;
        }
        foreach (var league in _leagues.Values)
        {
            league.ReqFromServer(false, () =>
            {
                if (--waiting == 0) onDone();
            });
        }
    }
}

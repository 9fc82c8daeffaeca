/*
 * Applies server rank pushes to the locally cached league, then raises a static event with it.
 * Pushes for leagues that LeagueData can't find raise no event. A rank-down push still reaches the
 * top notification first.
 */
using Lantevan.Jallabex.Protocol.RaceRank;
public class LeagueEvent {
    public static event System.Action<RacingInfoWarper> onRankEnd;

    public static event System.Action<RacingInfoWarper> onRankDown;

    public static void NotifyRankEnd(PublishRankEnd pub) {
        RacingInfoWarper league = LeagueData.Instance.SearchLeague(pub.RacingUuid);
        if (null == league) {
            return;
        }
        // All fields are written before onRankEnd fires, so handlers see the new rank, award and
        // status.
        league.myRank = pub.Pos;
        league.myAward = pub.Award;
        league.raceStatus = pub.RaceStatus;
        league.adsInfo = pub.AdvertiseInfo;
        if (null != onRankEnd) {
            onRankEnd(league);
        }
    }

    public static void NotifyRankDown(PublishRankDown pub) {
        TopNotificationController.PushRankDownForRanking(pub);
        RacingInfoWarper league = LeagueData.Instance.SearchLeague(pub.RacingUuid);
        if (null != league) {
            league.myRank = pub.LatterPos;
            if (null != onRankDown) {
                onRankDown(league);
            }
        }
    }
}

using MessageEngine.application;

/// <summary>
/// The server's pushes: each servlet is registered under its own id. Two servlets share 330, where
/// a later registration would replace an earlier one, so only ClubFavorServlet is registered; it
/// hands a club mate's help request to ClubFavorRequestServlet.
/// </summary>
public static partial class DRNetwork
{
	static partial void RegisterServlets(MessageClient client)
	{
		com.ft.application.IServlet[] servlets = {
			new IMMessageServlet(), new FriendServlet(), new ApproveFriendServlet(), new EliminationMatchJoinUserServlet(),
			new EliminationMatchUpdateServlet(), new PublicRankEndServlet(), new PublicRankAwardServlet(), new NewChallengeServlet(),
			new ChallengeResultServlet(), new ClubFavorServlet(), new FinishTaskServlet(), new FinishActTaskServlet(),
			new MainTaskProgressServlet(), new PublicRankDownServlet()
		};
		foreach (com.ft.application.IServlet servlet in servlets)
		{
			client.regServlet((uint)servlet.getID(), servlet);
		}
	}
}

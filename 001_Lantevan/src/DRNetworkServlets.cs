using MessageEngine.application;

/// <summary>
/// The server's pushes: each servlet is registered under its own id. Two servlets share 330 and
/// a later registration replaces an earlier one, so ClubFavorServlet (a club mate's help that
/// shortens the player's own upgrade) is registered last and gets the 330 pushes; the help
/// requests of ClubFavorRequestServlet reach the player only through the club's help list.
/// </summary>
public static partial class DRNetwork
{
	static partial void RegisterServlets(MessageClient client)
	{
		com.ft.application.IServlet[] servlets = {
			new IMMessageServlet(), new FriendServlet(), new ApproveFriendServlet(), new EliminationMatchJoinUserServlet(),
			new EliminationMatchUpdateServlet(), new PublicRankEndServlet(), new PublicRankAwardServlet(), new NewChallengeServlet(),
			new ChallengeResultServlet(), new ClubFavorRequestServlet(), new ClubFavorServlet()
		};
		foreach (com.ft.application.IServlet servlet in servlets)
		{
			client.regServlet((uint)servlet.getID(), servlet);
		}
	}
}

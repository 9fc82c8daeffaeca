/*
 * Opens help pages in a HelpDialog. Each Load method passes one of the URL constants to
 * LoadHelpDialog, which loads the dialog through DialogManager, sets it up with the URL and a
 * title string, shows it and returns it. The title defaults to "DialogTitleInfo", and
 * LoadLegalPage is the only method here that passes another.
 */
using UnityEngine;

public static class HelpCenter{

	/// <summary>
	/// The help index, which LoadIndex opens directly. Most of the pages below sit under this path.
	/// </summary>
	public const string BaseURL = "http://help.example/jallabexhelp";

    public const string VehiclesHelp = "http://help.example/jallabexhelp/vehicle.htm";

    public const string RefitHelp = "http://help.example/jallabexhelp/refit.htm";

    public const string LadderRaceHelp = "http://help.example/jallabexhelp/ladder.htm";

    public const string KnockoutRaceHelp = "http://help.example/jallabexhelp/knockout.htm";

    public const string TaskHelp = "http://help.example/jallabexhelp/task.htm";

    public const string PropsHelp = "http://help.example/jallabexhelp/item.htm";

    public const string ProfileHelp = "http://help.example/jallabexhelp/profile.htm";

    public const string VIPHelp = "http://help.example/jallabexhelp/vip.htm";

    /// <summary>
    /// The %20 is an encoded space in the page name, kept as it is in the constant.
    /// </summary>
    public const string LegalPage = "http://help.example/jallabexhelp/Legal%20Page.htm";

    public const string Serivce = "http://help.example/jallabexhelp/Terms_of_Service.htm";

    public const string ChatRules = "http://help.example/jallabexhelp/World_Chat_Rules.htm";

    public const string QA = "http://help.example/jallabexhelp/JallaBexQA.html";

    public const string Components = "http://help.example/jallabexhelp/lingjiang.htm";

    /// <summary>
    /// Points to a forum host rather than a page under BaseURL.
    /// </summary>
    public const string BBS = "http://forum.example/forum/games/jallabex-racing";

	public const string Race3v3 = "http://help.example/jallabexhelp/3v3RaceRules.htm";

	/// <summary>
	/// Points to a page inside a subfolder of the help path, not at its top level.
	/// </summary>
	public const string RaceApproach = "http://help.example/jallabexhelp/approach/index.html";
    /// <summary>
    /// Returns the dialog so a caller can keep working with it after it is shown.
    /// </summary>
    public static HelpDialog LoadHelpDialog(string url, string title = "DialogTitleInfo")
    {
        var helpDialog = DialogManager.LoadDialog<HelpDialog>();
        // Setup comes before Show so the dialog already has its page and title when it appears.
        helpDialog.Setup(url, title);
        helpDialog.Show();

        return helpDialog;
    }

    public static void LoadIndex()
    {
        LoadHelpDialog(BaseURL);
    }

    public static void LoadVehicles()
    {
        LoadHelpDialog(VehiclesHelp);
    }

    public static void LoadRefit()
    {
        LoadHelpDialog(RefitHelp);
    }

    public static void LoadLadder()
    {
        LoadHelpDialog(LadderRaceHelp);
    }
    public static void LoadKnockout()
    {
        LoadHelpDialog(KnockoutRaceHelp);
    }

    public static void LoadTask()
    {
        LoadHelpDialog(TaskHelp);
    }

    public static void LoadProps()
    {
        LoadHelpDialog(PropsHelp);
    }

    public static void LoadProfile()
    {
        LoadHelpDialog(ProfileHelp);
    }

    public static void LoadVIP()
    {
        LoadHelpDialog(VIPHelp);
    }

    public static void LoadLegalPage()
    {
        // Uses the legal title string instead of the default one.
        LoadHelpDialog(LegalPage, "DialogTitleLegalInfo");
    }

    public static void LoadTermsOfService()
    {
        LoadHelpDialog(Serivce);
    }

    public static void LoadChatRules()
    {
        LoadHelpDialog(ChatRules);
    }

    public static void LoadQA()
    {
        LoadHelpDialog(QA);
    }

    public static void LoadComponents()
    {
        LoadHelpDialog(Components);
    }

    public static void LoadBBS()
    {
        // Opens the forum inside the same help dialog as the other pages.
        LoadHelpDialog(BBS);
    }

	public static void LoadRace3v3()
	{
		LoadHelpDialog (Race3v3);
	}

	public static void LoadRaceApproach()
	{
		LoadHelpDialog (RaceApproach);
	}
}

using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Awards published while the player was away. The club's weekly rank award arrives with the init
/// data and is shown once the menu is up.
/// </summary>
public class AwardsController
{
	private static PublishGuildAward _clubAward;

	public static void Setup(ResponseInit initData)
	{
		_clubAward = initData.PublishGuild;
		SceneController.delegateOnCompleteSceneChange -= OnSceneChanged;
		if (_clubAward != null)
		{
			SceneController.delegateOnCompleteSceneChange += OnSceneChanged;
		}
	}

	private static void OnSceneChanged(SceneController.Type from, SceneController.Type to, object attached)
	{
		if (to != SceneController.Type.Menu)
		{
			return;
		}
		SceneController.delegateOnCompleteSceneChange -= OnSceneChanged;

		ClubRankAwardDialog dialog = DialogManager.LoadDialog<ClubRankAwardDialog>();
		ClubRankAwardDialogSetting setting = new ClubRankAwardDialogSetting();
		setting.rankAwardInfo = _clubAward;
		dialog.Setup(setting);
		dialog.Show();
		_clubAward = null;
	}
}

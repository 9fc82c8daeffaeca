using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceVs3;

/// <summary>
/// Drives the 3v3 challenger list: the players who raced against the player's cars, newest first,
/// each with the replay of that race. An attack pushed by the server joins the top of the list.
/// </summary>
public class Race3v3ChallengerInfoPanelControl : MonoBehaviour
{
	private Race3v3ChallengerInfoPanelView _view;

	public Race3v3ChallengerInfoPanelView view
	{
		get
		{
			if (_view == null)
			{
				_view = GetComponent<Race3v3ChallengerInfoPanelView>();
			}
			return _view;
		}
	}

	private void Awake()
	{
		Race3v3Event.onPublishAttacked += OnAttacked;
		view.onShow += Refresh;
	}

	private void OnDestroy()
	{
		Race3v3Event.onPublishAttacked -= OnAttacked;
		if (view != null)
		{
			view.onShow -= Refresh;
		}
	}

	private void Refresh()
	{
		view.Clear();
		Race3v3DataBaseInfoWrapper baseInfo = Race3v3Data.baseInfo;
		if (baseInfo == null)
		{
			return;
		}
		// Added oldest first: each new row goes on top.
		for (int i = 0; i < baseInfo.historyCount; i++)
		{
			AddHistory(baseInfo.GetHistory(i));
		}
		Race3v3Data.ClearUnreadHistoryCount();
	}

	private void OnAttacked(PublishAttacked pub)
	{
		if (gameObject.activeInHierarchy)
		{
			AddHistory(pub.HistoryBean);
			Race3v3Data.ClearUnreadHistoryCount();
		}
	}

	private void AddHistory(Vs3HistoryBean history)
	{
		view.AddItem(history, () =>
		{
			Race3v3Util.GetReplay(history.SeqNum, () => Race3v3Director.ToPage(Race3v3Director.PageType.Replay));
		});
	}
}

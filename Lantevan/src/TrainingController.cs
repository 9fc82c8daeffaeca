using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceTraining;

/// <summary>
/// The training mode: its pages (the training itself and the task page over it), the training on
/// offer and the one that follows it, and the results sent to the server, which answers with the
/// award and the next training.
/// </summary>
public static class TrainingController
{
	public enum Page
	{
		Empty,
		Main,
		Task,
	}

	private static Stack<Page> _pages = new Stack<Page>();
	private static Training _current;
	private static Training _next;
	private static int _totalTrainingCount;

	public static event Action<Page, Page> delegateOnPageChange;

	public static Training currentTraining
	{
		get { return _current; }
	}

	/// <summary>
	/// The training the last result unlocked, until the view moves on to it.
	/// </summary>
	public static Training nextTraining
	{
		get { return _next; }
	}

	/// <summary>
	/// How many opponents the training has.
	/// </summary>
	public static int TotalTrainingCount
	{
		get { return _totalTrainingCount; }
	}

	private static Page currentPage
	{
		get { return _pages.Count > 0 ? _pages.Peek() : Page.Empty; }
	}

	public static void ToPage(Page page)
	{
		Page from = currentPage;
		if (from == page)
		{
			return;
		}
		_pages.Push(page);
		NotifyPageChange(from, page);
	}

	/// <summary>
	/// Backing out of the last page leaves the training scene.
	/// </summary>
	public static void Back()
	{
		Page from = currentPage;
		if (_pages.Count > 0)
		{
			_pages.Pop();
		}
		Page to = currentPage;
		NotifyPageChange(from, to);
		if (to == Page.Empty)
		{
			SceneController.Back();
		}
	}

	/// <summary>
	/// The view is up: it opens on the page left last, or on the training.
	/// </summary>
	public static void LoadDone()
	{
		if (currentPage == Page.Empty)
		{
			ToPage(Page.Main);
		}
		else
		{
			NotifyPageChange(Page.Empty, currentPage);
		}
	}

	public static void ExchangeNextToCurrent()
	{
		if (_next != null)
		{
			_current = _next;
			_next = null;
		}
	}

	public static void ToTraining()
	{
		SceneController.ToScene(SceneController.Type.RaceNight, new RacingLoadSetting(RacingType.Trainning, false, RacingLen.ForthMile));
	}

	public static void FinishedTraining(int chapterId, int stageId, float finishTime, TrainingPerformance info, int difficulty, Action<PVPAward, LvUpResult> onDone)
	{
		Submit(TrainingOperator.Pass, chapterId, finishTime, info, onDone);
	}

	public static void FailedTraining(int chapterId, int stageId, float finishTime, TrainingPerformance info, int difficulty, Action<PVPAward, LvUpResult> onDone)
	{
		Submit(TrainingOperator.Failed, chapterId, finishTime, info, onDone);
	}

	private static void Submit(TrainingOperator op, int chapterId, float finishTime, TrainingPerformance info, Action<PVPAward, LvUpResult> onDone)
	{
		RequestTraining request = new RequestTraining();
		request.Op = op;
		request.UserId = UserProfile.userId;
		request.Tier = chapterId;
		request.Performance = info;
		// Milliseconds, as the race times the server keeps.
		request.WholeTime = (int)(finishTime * 1000);
		DialogManager.ShowNetworking();
		DRNetwork.RequestTraining(request, rsp =>
		{
			DialogManager.HideNetworking();
			if (rsp == null)
			{
				return;
			}
			if (rsp.Race != null)
			{
				_next = new Training(rsp.Race);
			}
			onDone(rsp.Award, rsp.LvUpResult);
		});
	}

	private static void NotifyPageChange(Page from, Page to)
	{
		if (delegateOnPageChange != null)
		{
			delegateOnPageChange(from, to);
		}
	}
}

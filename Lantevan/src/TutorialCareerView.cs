using UnityEngine;

/// <summary>
/// The forced career step of the new player's tutorial: a chat, then a hint over the first NPC
/// (the only one that takes touches), then a hint over the race button of its info panel. Pressing
/// race ends the forced tutorial. The career page has one such guide: a pick while it is up moves it on
/// to the race button's hint, and doesn't start it over.
/// </summary>
public class TutorialCareerView : MonoBehaviour
{
	private CareerNPCAssemblyView _npcView;
	private CareerInfoPanelAssemblyView _infoView;
	private TutorialPersonDialogWithMask _dialog;
	private bool _shown;
	private static TutorialCareerView _current;

	private TutorialPersonDialogWithMask dialog
	{
		get
		{
			if (_dialog == null)
			{
				_dialog = TutorialPersonDialogWithMask.Load();
				_dialog.transform.parent = transform;
				_dialog.transform.localPosition = Vector3.zero;
				_dialog.SetMaskAlpha(0.5f);
			}
			return _dialog;
		}
	}

	void Awake()
	{
		CareerEvent.onNPCSelected += OnNPCSelected;
		CareerEvent.OnCareerNPCRace += OnRace;
	}

	void OnDestroy()
	{
		CareerEvent.onNPCSelected -= OnNPCSelected;
		CareerEvent.OnCareerNPCRace -= OnRace;
	}

	public void Setup(CareerNPCAssemblyView npcView, CareerInfoPanelAssemblyView infoView)
	{
		_npcView = npcView;
		_infoView = infoView;
	}

	public void Show()
	{
		if (_shown)
			return;
		_shown = true;
		gameObject.SetActive(true);
		TutorialChatView chat = TutorialChatView.Load();
		chat.avatarID = 27;
		chat.Show("Guide110", () =>
		{
			chat.Hide();
			ShowSelectNPC();
		});
	}

	private void ShowSelectNPC()
	{
		Vector3 pos = _npcView.transform.localPosition + _npcView.GetNPCPosition(0);
		_npcView.EnableNPC(0);
		dialog.Setup(new TutorialPersonDialogSetting()
		{
			message = "Guide111",
			direction = TutorialArrowDirection.Left,
			limitedMessageWidth = 400f,
			dialogPosition = new Vector2(pos.x + 300, pos.y),
			isBottom = false,
		});
		dialog.ShowPassRec(pos, new Vector2(120, 120), true, true);
		dialog.Show();
	}

	private void OnNPCSelected(CareerLevelWrapper level)
	{
		if (_infoView == null)
			return;
		// The race button sits at the bottom of the info panel on the right.
		Vector3 pos = _infoView.transform.localPosition + _infoView.careerInfoPanelView.raceButton.transform.localPosition;
		dialog.Setup(new TutorialPersonDialogSetting()
		{
			message = "Guide112",
			direction = TutorialArrowDirection.Down,
			arrowPositionPercent = 0.8f,
			limitedMessageWidth = 400f,
			dialogPosition = new Vector2(pos.x - 40, pos.y + 110),
			isBottom = false,
		});
		dialog.ShowPassRec(pos, new Vector2(189, 58), true, true);
		dialog.Show();
	}

	private void OnRace()
	{
		if (TutorialData.isCareerInTutorial)
		{
			TutorialData.NextStep();
		}
		Destroy(gameObject);
	}

	public static TutorialCareerView Load()
	{
		if (_current == null)
			_current = new GameObject("TutorialCareerView").AddComponent<TutorialCareerView>();
		return _current;
	}
}

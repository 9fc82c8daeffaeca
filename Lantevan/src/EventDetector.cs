/*
 * Watches page changes, race start, career setup and the club panel, and at each chosen moment
 * runs at most one queued trigger event from EventManager. Handlers are attached in Awake and
 * detached in OnDestroy, because the sources are static events that would otherwise keep calling a
 * destroyed detector.
 */
using UnityEngine;

public class EventDetector : MonoBehaviour
{
	void Awake ()
	{
		MenuDirector.onPageChanged += OnMenuPageChanged;

		GaragePageController.delegateOnPageChange += OnGaragePageChanged;

		RacingController.delegateOnGo += OnRacing;

		CareerEvent.onSetupFinish += OnCareerSetup;

		ClubPanelView.eventOnShowEnd += ShowClubPage;

		Race3v3Director.onPageChanged += OnRace3v3PageChanged;
	}

	void OnDestroy ()
	{
		MenuDirector.onPageChanged -= OnMenuPageChanged;
		
		GaragePageController.delegateOnPageChange -= OnGaragePageChanged;
		
		RacingController.delegateOnGo -= OnRacing;
		
		CareerEvent.onSetupFinish -= OnCareerSetup;
		
		ClubPanelView.eventOnShowEnd -= ShowClubPage;
		Race3v3Director.onPageChanged -= OnRace3v3PageChanged;
	}

	private void ShowClubPage()
	{
		CheckEventByTag (TutorialTriggerControl.STRING_CLUB_RANK);
	}

	private void OnCareerSetup ()
	{
		CheckEvent ();
	}

	private void OnRacing ()
	{
		CheckEvent ();
	}

	private void OnRace3v3PageChanged (Race3v3Director.PageType from, Race3v3Director.PageType to)
	{
		// Only the Race and FirstAward pages of the 3v3 flow check events.
		if (to == Race3v3Director.PageType.Race || to == Race3v3Director.PageType.FirstAward) {
			CheckEvent ();
		}
	}

	private void OnGaragePageChanged (GaragePageController.PageType from, GaragePageController.PageType to)
	{
		// Only the Entry, Material and Upgrade garage pages check events; the other pages do
		// nothing.
		switch (to) {
		case GaragePageController.PageType.Entry:
			CheckEvent ();
			break;
			
		case GaragePageController.PageType.Material:
			CheckEvent ();
			break;
			
		case GaragePageController.PageType.Upgrade:
			CheckEvent ();
			break;
			
		default:
			break;
		}
	}

	private void OnMenuPageChanged (MenuDirector.PageType from, MenuDirector.PageType to, object attached)
	{
		switch (to) {
		case MenuDirector.PageType.Main:
			CheckEvent ();
			break;

		case MenuDirector.PageType.Race3v3:
			CheckEvent ();
			break;

        case MenuDirector.PageType.Club:
            // The Club page checks only events with the club help tag; the club rank tag is
            // checked once the club panel finishes showing.
            CheckEventByTag(TutorialTriggerControl.STRING_CLUB_HELP);
            break;
			
		case MenuDirector.PageType.RankRace:
			CheckEvent ();
			break;

		case MenuDirector.PageType.PVP:
			CheckEvent ();
			break;
		
        case MenuDirector.PageType.PersonalRank:
            break;
        case MenuDirector.PageType.BlackShop:
            break;
		default:
			break;
		}
	}

	private void CheckEvent ()
	{
		if (EventManager.triggerEventCount == 0) {
			return;
		}

		// The first event whose condition holds runs and the method returns, so one change fires
		// at most one event; events added with AddPreTriggerEvent sit at the front and are tried
		// first.
		for (int i = 0; i < EventManager.triggerEventCount; i++) {
			TriggerEvent evt = EventManager.GetTriggerEvent (i);
			if (evt.condition ()) {
				evt.action ();
				// ActiveEvent runs after the action and may remove index i, so the loop must stop
				// here.
				EventManager.ActiveEvent (i);
				return;
			}
		}
	}

	private void CheckEventByTag (string tag)
	{
		if (EventManager.triggerEventCount == 0) {
			return;
		}
		
		for (int i = 0; i < EventManager.triggerEventCount; i++) {
			TriggerEvent evt = EventManager.GetTriggerEvent (i);
			// Same as CheckEvent, but it considers only events with a matching tag.
			if (evt.eventTag == tag && evt.condition ()) {
				evt.action ();
				EventManager.ActiveEvent (i);
				return;
			}
		}
	}
}

/// <summary>
/// Drives the menu's club entry button through its MenuClubEntryView. On enable it picks one badge
/// state from club data and records which club tab to open; in the locked state it wires press and
/// release to show and hide an unlock hint. A click opens the Club page only once the club is
/// unlocked. It also listens for the ClubOpen tutorial step to highlight the button and show the
/// tutorial view, and it removes those handlers in OnDestroy.
/// </summary>
public class MenuClubEntryControl : UnityEngine.MonoBehaviour
{
  private MenuClubEntryView view
  {
    get
    {
      return this.GetComponent<MenuClubEntryView>();
    }
  }

  private void Awake()
  {
    this.view.SetClickEvent(() =>
    {
      // The click handler is set once in Awake, so the unlock check runs at click time, not when
      // the handler is registered.
      if (!ClubData.isUnlocked)
        return;
      AudioController.PlayButtonClick();
      MenuDirector.ToPage(MenuDirector.PageType.Club, true, null);
    });
    TutorialData.onTriggerActive += new System.Action<TutorialTriggerStep>(this.OnTriggerActive);
    TutorialData.onTriggerCompleted += new System.Action<TutorialTriggerStep>(this.OnTriggerDeactive);
  }

  private void OnEnable()
  {
    if (ClubData.isUnlocked)
    {
      // Badge priority is award, then gift, then help message, then pending applications for the
      // club leader, and only the first match shows. The normal states leave tabIndexWhenShow at
      // whatever value it already had.
      if (ClubData.hasAward)
      {
        this.view.tipStatus = MenuClubEntryView.TipStatus.IsRankOver;
        ClubData.tabIndexWhenShow = 1;
      }
      else if (ClubController.giftCnt > 0)
      {
        this.view.tipStatus = MenuClubEntryView.TipStatus.HasGift;
        ClubData.tabIndexWhenShow = 0;
      }
      else if (ClubFavorController.unreadMsg > 0)
      {
        this.view.tipStatus = MenuClubEntryView.TipStatus.HasHelp;
        ClubData.tabIndexWhenShow = 2;
      }
      else if (ClubData.myClub.hasClub)
      {
        if (ClubData.myClub.leader.UserId == UserProfile.userId && ClubData.myClub.pendingCount > 0)
        {
          this.view.tipStatus = MenuClubEntryView.TipStatus.HasApplication;
          ClubData.tabIndexWhenShow = 0;
        }
        else
          this.view.tipStatus = MenuClubEntryView.TipStatus.IsNormal;
      }
      else
        this.view.tipStatus = MenuClubEntryView.TipStatus.IsNormal;
      // Clearing the down and up handlers drops any locked hint set by an earlier enable. The view
      // still toggles the highlight on touch.
      this.view.SetDownEvent(null);
      this.view.SetUpEvent(null);
    }
    else
    {
      this.view.tipStatus = MenuClubEntryView.TipStatus.IsLocked;
      this.view.SetDownEvent(w =>
      {
        string    cityName = StringConfig.GetString("CityName" + (ClubData.unlockTier + 1));
        string message = string.Format(StringConfig.GetString("UnlockConditionList"), ClubData.unlockNPCIndex + 1, cityName);
        HelpTip.Show(this.view.transform, message, (UnityEngine.Vector3) w.position);
      });
      this.view.SetUpEvent(() => HelpTip.Hide());
    }
  }

  private void OnDestroy()
  {
    TutorialData.onTriggerActive -= new System.Action<TutorialTriggerStep>(this.OnTriggerActive);
    TutorialData.onTriggerCompleted -= new System.Action<TutorialTriggerStep>(this.OnTriggerDeactive);
  }

  private void OnTriggerActive(TutorialTriggerStep step)
  {
    if (step != TutorialTriggerStep.ClubOpen)
      return;
    this.view.ShowHighLight();
    TuTriggerClubOpenView.Load().Show();
  }

  private void OnTriggerDeactive(TutorialTriggerStep step)
  {
    if (step != TutorialTriggerStep.ClubOpen)
      return;
    this.view.HideHighLight();
  }
}

/*
 * Shows a ranking button on the right edge, at y -102, with the same slide in and out as the club
 * and mission buttons. A click sets up RankingController, opens the ClubRank page and marks the
 * RankingPanel trigger done. Show may also start a tutorial highlight: a pulsing sprite and a
 * dialog pointing at the button. The checks in ShowTutorialHighLight mean the highlight appears
 * only until the button has been clicked once. Hide and the click both remove the highlight.
 */
using UnityEngine;

public class EntryRankView : BaseMonoBehaviour
{
    [SerializeField]
    private TipPointView TipsView;
    [SerializeField]
    private NativeTextSprite rankTextView;
    [SerializeField]
    private Sprite tutorialHighLight;

    void Awake()
    {
        touchableObject.SetDownEvent(() => { return true; });
        touchableObject.SetClickEvent(() =>
            {
                AudioController.Play("close");
                // Opens the rankings on tab 1; a settled week (new season) resets the selection to season
                // 0 first.
                RankingController.selectedTab = 1;
                // The tab is set on every click, but the season is reset to 0 only when the
                // ranking is settled.
                if (RankingController.IsSettled)
                {
                    RankingController.season = 0;
                }
                GaragePageController.ToPage(GaragePageController.PageType.ClubRank);
                HideTutorialHighLight();
                if (!TutorialController.IsTriggerDone(TutorialController.TriggerTutorial.RankingPanel))
                {
                    TutorialController.MarkDone(TutorialController.TriggerTutorial.RankingPanel);
                }
            });
        var pos = Camera2D.instance.FitPosition(new Vector3(500, -102, -1));
        transform.localPosition = pos;

        // Calling this here makes the highlight start hidden and unloads any common dialog left
        // from before.
        HideTutorialHighLight();
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        var outPos = Camera2D.instance.FitPosition(new Vector3(360, -102, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", outPos, "time", 0.5f));
        ShowTutorialHighLight();
        // The badge reflects only whether the ranking is settled; no number is set.
        TipsView.gameObject.SetActive(RankingController.IsSettled);
    }

    public void Hide()
    {
        var inPos = Camera2D.instance.FitPosition(new Vector3(500, -102, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", inPos, "time", 0.5f, "oncomplete", "OnHideDone"));
        HideTutorialHighLight();
    }

    private void OnHideDone()
    {
        gameObject.SetActive(false);
    }

    private void ShowTutorialHighLight()
    {
        // The highlight shows only when the tutorial step is End, the ChatPanel and
        // GarageGoRaceBtn triggers are done and RankingPanel is not. That is after the bottom
        // bar's race button has been used and before this button is clicked.
        if (TutorialController.step != TutorialController.TutorialStep.End
            || !TutorialController.IsTriggerDone(TutorialController.TriggerTutorial.ChatPanel)
            || TutorialController.IsTriggerDone(TutorialController.TriggerTutorial.RankingPanel)
            || !TutorialController.IsTriggerDone(TutorialController.TriggerTutorial.GarageGoRaceBtn))
        {
            return;
        }

        // Stopping any running tween with this name first keeps a second Show from stacking a
        // second pulse loop.
        iTween.StopByName(gameObject, "AniHighLight");
        tutorialHighLight.gameObject.SetActive(true);
        // The alpha starts at 0 to match the tween's "from" value, so the first frame does not
        // flash.
        tutorialHighLight.sprite.meshWrapper.alpha = 0;
        // The tween moves a value from 0 to 1 and back, 0.5 s each way, with no end;
        // OnHighLightUpdate writes each value into the sprite's alpha.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "OnHighLightUpdate", "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 0.5f, "name", "AniHighLight"));

        // The dialog sits at x 190, to the left of the button at x 360, and at nearly the same
        // height (-110 against -102).
        var commonDialogPos = Camera2D.instance.FitPosition(new Vector3(190, -110, -1));
        var commonDialog = TutorialController.LoadCommonDialog();
        var setting = new TutorialCommonDialogSetting();
        setting.dialogPosition = new Vector2(commonDialogPos.x, commonDialogPos.y);
        setting.arrowRotation = new Vector3(0, 0, 90);
        setting.message = "TutorialRankTips";
        // The dialog is placed left of the button with its arrow pointing right at it.
        setting.direction = TutorialArrowDirection.Right;
        commonDialog.Setup(setting);
        commonDialog.Show();
    }

    void OnHighLightUpdate(float alpha)
    {
        tutorialHighLight.sprite.meshWrapper.alpha = alpha;
    }

    private void HideTutorialHighLight()
    {
        // The loop is stopped before the alpha is reset; otherwise its next update would overwrite
        // the 0.
        iTween.StopByName(gameObject, "AniHighLight");
        tutorialHighLight.sprite.meshWrapper.alpha = 0;
        tutorialHighLight.gameObject.SetActive(false);

        // The common dialog is unloaded on every call, whether or not ShowTutorialHighLight loaded
        // one.
        TutorialController.UnloadCommonDialog();
    }
}

/*
 * Drives the forced tutorial in the menu. Awake loads the career entry guide and hides it. Start
 * reads TutorialData.forceStep and either opens Main and shows the guide, or opens Career. Page
 * changes hide the guide when leaving Main.
 */
using UnityEngine;


public class TutorialMenuControl : MonoBehaviour {

    private TutorialCareerEntryView _careerEntryView;        // 新手第一步引导

    void Awake() {
        MenuDirector.onPageChanged += OnMenuPageChanged;
        _careerEntryView = TutorialCareerEntryView.Load();
        _careerEntryView.Hide();
    }

    

    void OnDestroy() {
        MenuDirector.onPageChanged -= OnMenuPageChanged;
    }

    void Start() {
        if (TutorialData.forceStep == TutorialForceStep.CareerEntry) {
            MenuDirector.ToPage(MenuDirector.PageType.Main);
            _careerEntryView.Show();            
        } else if (TutorialData.forceStep == TutorialForceStep.Career) {
            MenuDirector.ToPage(MenuDirector.PageType.Career);
        }
    }

    private void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached) {
        switch (from) {
            case MenuDirector.PageType.Main:
                _careerEntryView.Hide();
                break;
        }

        switch (to) {
            case MenuDirector.PageType.Career:
                // Every arrival at Career resets the navigation stack to Push then Career,
                // whichever path led there.
                MenuDirector.ResetStack(MenuDirector.PageType.Push, MenuDirector.PageType.Career);
                break;
        }
    }
}

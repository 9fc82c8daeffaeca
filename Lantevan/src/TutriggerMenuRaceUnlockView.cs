using UnityEngine;

/// <summary>
/// Hint over a newly unlocked race card on Main; tapping the card, going to PVP or leaving Main
/// removes it.
/// </summary>
public class TutriggerMenuRaceUnlockView : MonoBehaviour {

    private TutorialPersonDialogWithMask _dialog;


    void Awake() {
        transform.localPosition = new Vector3(0, 0, -170f);
        MenuDirector.onPageChanged += OnPageChanged;
        MenuControl.onCardClickEvent += OnCardClick;
        // Card list is locked while the hint shows and unlocked in OnDestroy however the hint is
        // removed.
        MenuControl.SetListTouchable(false);
    }

    void OnDestroy() {        
        MenuDirector.onPageChanged -= OnPageChanged;
        MenuControl.onCardClickEvent -= OnCardClick;
       MenuControl.SetListTouchable(true);
    }

    private void OnCardClick(TutorialTriggerStep step,  GameObject o) {      
        DestroySelf();
        // The tapped card decides which step completes.
        TutorialData.CompleteTrigger(step);
    }

    // 外部事件处理 -----------------------------------
    private void OnPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object atteched) {
        if (to == MenuDirector.PageType.PVP) {            
            TutorialData.CompleteTrigger(TutorialTriggerStep.PVP);
            DestroySelf();
        } else if (from == MenuDirector.PageType.Main) {            
            DestroySelf();            
        }
    }

    public void Show(Vector2 pos, string raceName="") {        
        // Only shown on Main, since leaving Main destroys it.
        if (MenuDirector.currentPage != MenuDirector.PageType.Main) {
            DestroySelf();
            return;
        }
        if (_dialog == null) {
            _dialog = TutorialPersonDialogWithMask.Load();

            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;
            TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
                message = string.Format(StringConfig.GetString("NewTutorialTrigger7"), raceName),
                direction = TutorialArrowDirection.Down,
                limitedMessageWidth = 400f,
            };

            // Arrow sits on the side of the card: right of centre 0.8, exact centre 0.5, left 0.2.
            if (pos.x > 0) {
                setting.arrowPositionPercent = 0.8f;
            } else if (pos.x == 0) {
                setting.arrowPositionPercent = 0.5f;
            } else {
                setting.arrowPositionPercent = 0.2f;
            }

            // Dialog 150 units above the card, pass-through rect the card's 192x272 size.
            setting.dialogPosition = pos + new Vector2(0, 150);
            setting.isBottom = false;

            _dialog.Setup(setting);
            _dialog.ShowPassRec(pos, new Vector2(192, 272), true, true);
           
        }

        _dialog.Show();
    }

    public void DestroySelf() {
        // Clearing the static lets the next Load build a new hint; a second call does nothing.
        if (_instance != null) {
            GameObject.Destroy(gameObject);
            _instance = null;
        }
    }


    private static TutriggerMenuRaceUnlockView _instance;
    public static TutriggerMenuRaceUnlockView Load() {
        if (_instance == null)
            _instance = new GameObject("TutriggerMenuRaceUnlockView").AddComponent<TutriggerMenuRaceUnlockView>();
        return _instance;
    }
}

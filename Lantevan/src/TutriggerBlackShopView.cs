/*
 * Overlay for the black shop trigger. The first Show builds a right-pointing masked dialog at the
 * caller's position, and every Show displays it. Entering the BlackShop page records BlackShop and
 * destroys the overlay.
 */
using UnityEngine;

public class TutriggerBlackShopView : MonoBehaviour {

    private TutorialPersonDialogWithMask _dialog;
    
    void Awake() {
        transform.localPosition = new Vector3(0, 0, -170f);
        // The handler is removed in OnDestroy, so destroying the overlay also stops page-change
        // handling.
        MenuDirector.onPageChanged += OnPageChanged;
    }
    
    void OnDestroy() {       
        MenuDirector.onPageChanged -= OnPageChanged;
    }

    private void OnPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object atteched) {
        if (to == MenuDirector.PageType.BlackShop) {
            TutorialData.CompleteTrigger(TutorialTriggerStep.BlackShop);
            DestroySelf();
        }
    }
    

    public void Show(Vector2 pos) {
        // pos takes effect only on the first call. Later calls show the dialog where it was first
        // placed.
        if (_dialog == null) {
            _dialog = TutorialPersonDialogWithMask.Load();

            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;
            TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
                message = "NewTutorialTrigger2",
                direction = TutorialArrowDirection.Right,
                limitedMessageWidth = 500f,
                dialogPosition = pos,
                isBottom = false,
            };


            _dialog.Setup(setting);
        }

        _dialog.Show();
    }


    public void DestroySelf() {        
        GameObject.Destroy(gameObject);
    }
    

    

    // 加载
    public static TutriggerBlackShopView Load() {
        return new GameObject("TutriggerBlackShopView").AddComponent<TutriggerBlackShopView>();
    }
}

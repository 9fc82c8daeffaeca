/*
 * First-step guide for career entry. Show activates the prefab view and plays the chat sequence,
 * whose completion callback runs Next. Next hides the chat and shows a small masked dialog
 * pointing down at a pass-through rectangle. That dialog is built once and reused. Hide
 * deactivates the view and hides the chat.
 */
using UnityEngine;

public class TutorialCareerEntryView : MonoBehaviour {

    private TutorialChatView _chatView;
    private TutorialPersonDialogWithMask _smallView;


    /// <summary>
    /// The chat view is loaded on first access, so even a Hide before any Show creates it.
    /// </summary>
    private TutorialChatView chatView {
        get {
            if (_chatView == null) {
                _chatView = TutorialChatView.Load();
            }
            return _chatView;
        }
    }

    

    public void Show() {
        gameObject.SetActive(true);
        chatView.Show("Guide101", () => Next());
        transform.localPosition = new Vector3(0, 0, -200f);
    }

    public void Hide() {
        gameObject.SetActive(false);
        chatView.Hide();       
    }

    private void Next() {
        Vector2 pos = new Vector2(-124, -30);
        chatView.Hide();

       
        
        if (_smallView == null) {
            _smallView = TutorialPersonDialogWithMask.Load();

            _smallView.transform.parent = transform;
            _smallView.transform.localPosition = Vector3.zero;
            TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
                message = "Guide102",
                direction = TutorialArrowDirection.Down,
                limitedMessageWidth = 400f,
                arrowPositionPercent = 0.2f,
                dialogPosition = pos + new Vector2(0, 150),
                isBottom = false,
                z = -210f,
            };


            _smallView.Setup(setting);
            _smallView.ShowPassRec(pos, new Vector2(192, 272), true, true);
        }

        _smallView.Show();
    }
    



    // 加载 -------------------------------
    public static TutorialCareerEntryView Load() {
        GameObject prefab = UIPrefabManager.Load("Tutorial/CareerEntry");
       return ((GameObject)GameObject.Instantiate(prefab)).GetComponent<TutorialCareerEntryView>();
    }
}

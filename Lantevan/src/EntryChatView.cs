/*
 * Shows a chat button that slides in from the left edge and opens the chat page when clicked. It
 * appears only while UnreadMessageController.available is true: Awake turns it off otherwise, and
 * Show then returns early.
 */
using UnityEngine;

public class EntryChatView : MonoBehaviour
{
    [SerializeField]
    private TipPointView UnreadPoint;

    void Awake()
    {
        var pos = Camera2D.instance.FitPosition(new Vector3(-553, -23, -1));
        transform.localPosition = pos;

        var touch = GetComponent<TouchableObject>();
        touch.SetDownEvent(() => { return true; });
        // This gets the same component again, so both handlers are set on one TouchableObject.
        var touch2 = GetComponent<TouchableObject>();
        touch2.SetClickEvent(() =>
            {
                AudioController.Play("close");
                GaragePageController.ToPage(GaragePageController.PageType.Chat);
            });

        // Awake has already placed the button off screen at x -553, so a later Show still slides
        // it in from there.
        if (!UnreadMessageController.available)
        {
            gameObject.SetActive(false);
        }
    }

    public void Show()
    {
        if (!UnreadMessageController.available)
        {
            return;
        }

        gameObject.SetActive(true);
        var outPos = Camera2D.instance.FitPosition(new Vector3(-360, -23, -1));
        iTween.MoveTo(gameObject, iTween.Hash("position", outPos, "time", 0.5f, "islocal", true));
        // The unread count is read each time the button is shown.
        UnreadPoint.number = UnreadMessageController.unreadCount;
    }

    public void Hide()
    {
        var inPos = Camera2D.instance.FitPosition(new Vector3(-553, -23, -1));
        // This returns the button to the x of -553 set in Awake; OnHideComplete turns it off once
        // it gets there.
        iTween.MoveTo(gameObject, iTween.Hash("position", inPos, "time", 0.5f, "islocal", true, "oncomplete", "OnHideComplete"));
    }

    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }
}

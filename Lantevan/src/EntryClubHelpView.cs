/*
 * Shows a club-favor button on the right edge that opens the ClubFavor page when clicked. Show
 * does nothing unless the club is available. Otherwise it slides the button from x 500 to 360 and
 * updates a badge with the unread message count. Hide slides it back to 500 and turns it off once
 * the move ends.
 */
using UnityEngine;

public class EntryClubHelpView : BaseMonoBehaviour
{
    [SerializeField]
    private TipPointView TipsView;

    void Awake()
    {
        touchableObject.SetDownEvent(() => { return true; });
        touchableObject.SetClickEvent(() =>
            {
                AudioController.Play("close");
                GaragePageController.ToPage(GaragePageController.PageType.ClubFavor);
            });
        var pos = Camera2D.instance.FitPosition(new Vector3(500, 46, -1));
        transform.localPosition = pos;
    }

    void Start()
    {
        // The button starts off; Awake has already placed it at the hidden position, so the first
        // Show slides in from there.
        gameObject.SetActive(false);
    }

    public void Show()
    {
        if (!ClubController.available)
        {
            return;
        }

        gameObject.SetActive(true);
        var outPos = Camera2D.instance.FitPosition(new Vector3(360, 46, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", outPos, "time", 0.5f));

        int count = ClubFavorController.unreadMsg;
        // With a count of 0 the badge is hidden, so its number only shows when it is not zero.
        TipsView.gameObject.SetActive(count != 0);
        TipsView.number = count;
    }

    public void Hide()
    {
        var inPos = Camera2D.instance.FitPosition(new Vector3(500, 46, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", inPos, "time", 0.5f, "oncomplete", "OnHideDone"));
    }

    private void OnHideDone()
    {
        gameObject.SetActive(false);
    }
}

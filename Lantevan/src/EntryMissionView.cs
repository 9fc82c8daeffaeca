/*
 * Shows a mission button on the right edge that opens the Task page when clicked. It uses the same
 * slide pattern as the club button, one row lower at y -28. Show slides it in and sets a badge
 * from whether a task is complete; Hide slides it back and then turns it off.
 */
using UnityEngine;

public class EntryMissionView : BaseMonoBehaviour
{
    [SerializeField]
    private TipPointView TipsView;

    void Awake()
    {
        touchableObject.SetDownEvent(() => { return true; });
        touchableObject.SetClickEvent(() =>
            {
                AudioController.Play("close");
                GaragePageController.ToPage(GaragePageController.PageType.Task);
            });
        var pos = Camera2D.instance.FitPosition(new Vector3(500, -28, -1));
        transform.localPosition = pos;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        var outPos = Camera2D.instance.FitPosition(new Vector3(360, -28, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", outPos, "time", 0.5f));

        // The flag becomes a badge of 1 or none: with a completed task the badge shows 1,
        // otherwise it is hidden.
        int count = TaskData.hasCompleted ? 1 : 0;
        TipsView.gameObject.SetActive(count != 0);
        TipsView.number = count;
    }

    public void Hide()
    {
        var inPos = Camera2D.instance.FitPosition(new Vector3(500, -28, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", inPos, "time", 0.5f, "oncomplete", "OnHideDone"));
    }

    private void OnHideDone()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Drives an info panel that slides between two local positions when clicked, and a separate anchor
 * that slides on or off screen. Awake puts the panel under a newly created anchor so that moving
 * the anchor carries the panel. Start places the anchor and shows the panel, which hides itself
 * again after ten seconds. _isShowing records the last Show or Hide so a click can toggle.
 */
using System.Collections;
using UnityEngine;

public class TMInfoView : BaseMonoBehaviour {
    private bool _isShowing;
    private NativeTextSprite _text;

    private void Awake() {
        touchableObject.SetDownEvent(delegate() { });
        touchableObject.SetClickEvent(delegate() {
            if (_isShowing) {
                Hide();
            } else {
                Show();
            }
        });
        _text = transform.Find("Text").GetComponent<NativeTextSprite>();
        _text.SetTextWithLimitWidth(StringConfig.GetString("LawDescribe"), 900f);
        _text.textMesh.Color = new Color(220f / 255f, 220f / 255f, 220f / 255f);
        _text.transform.localPosition = new Vector3(0f, 25.5f, -1.25f);
        // A z of 4 matches the z of the Show and Hide targets, so tweens only move x and y.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 4f);
        _anchor = new GameObject();
        _anchor.name = "TMInforAnchor";
        // The anchor takes the panel's old grandparent, and only then is the panel moved under the
        // anchor.
        _anchor.transform.parent = transform.parent.parent;
        transform.parent = _anchor.transform;
    }

    private void Start() {
        _anchor.transform.localPosition = Camera2D.instance.FitPosition(new Vector3(0f, 242f, -100f));
        ShowAndAutoHide();
    }
    private GameObject _anchor;

    public void ShowAnchor() {
        _anchor.SetActive(true);
        Vector3 target = Camera2D.instance.FitPosition(new Vector3(0f, 242f, -100f));
        iTween.MoveTo(_anchor, iTween.Hash(
            "position", target,
            "islocal", true,
            "time", 0.5f));
    }

    public void HideAnchor() {
        // The hidden spot is 101 units above the shown spot of 242.
        Vector3 target = Camera2D.instance.FitPosition(new Vector3(0f, 242f + 101f, -100f));
        iTween.MoveTo(_anchor, iTween.Hash(
            "position", target,
            "islocal", true,
            "time", 0.5f,
            "oncompletetarget", gameObject,
            "oncomplete", "OnHideAnchorDone"));
    }

    /// <summary>
    /// iTween calls this by name on completion, so the anchor is switched off only after it has
    /// slid away.
    /// </summary>
    void OnHideAnchorDone() {
        _anchor.SetActive(false);
    }

    public void Show() {
        gameObject.SetActive(true);
        // Cancels a pending HideDelay, so an auto-hide can't undo a manual toggle.
        StopAllCoroutines();
        _isShowing = true;
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0f, -92f, 4f),
            "time", 0.5f));
    }

    public void Hide() {
        StopAllCoroutines();
        _isShowing = false;
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0f, -50.7f, 4f),
            "time", 0.5f));
    }

    public void ShowAndAutoHide() {
        Show();
        StartCoroutine(HideDelay(10f));
    }

    private IEnumerator HideDelay(float time) {
        yield return new WaitForSeconds(time);
        Hide();
    }
}

/*
 * Shows a bar that slides up from off screen, states which tier unlocks something, and can pulse
 * its anchor to draw attention.
 */
using UnityEngine;

public class UnlockTipBar : MonoBehaviour {
    [SerializeField]
    private NativeRichText _description;

    [SerializeField]
    private GameObject _anchor;

    private void Awake() {
        // Starts at the same spot that Hide moves it to.
        transform.localPosition = new Vector3(0f, -615f, 1f);
    }

    public int tier {
        set {
            // The string key is offset by 7, so tier 1 reads "NpcUnlock8".
            string text = StringConfig.GetString("NpcUnlock" + (value + 7));
            text = "<color=#ffda2cff>" + text + "</color>";
            // The coloured tier text fills the placeholder of the "UnlockConditionList1" format
            // string.
            _description.GetComponent<TextMesh>().text = string.Format(StringConfig.GetString("UnlockConditionList1"), text);
            // The text is refit after it is set, so a longer string is scaled to fit.
            _description.GetComponent<TextScaleFit>().Fit();
        }
    }

    public void Beat() {
        iTween.ScaleTo(_anchor, iTween.Hash(
            "time", 0.12f,
            "scale", new Vector3(1.2f, 1.2f, 1f),
            "islocal", true,
            "easetype", iTween.EaseType.linear));
        // The delay equals the first tween's time, so the anchor grows to 1.2 and then shrinks
        // back, taking 0.24 s in all.
        iTween.ScaleTo(_anchor, iTween.Hash(
            "time", 0.12f,
            "scale", Vector3.one,
            "delay", 0.12f,
            "islocal", true,
            "easetype", iTween.EaseType.linear));
    }

    public void Show() {
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0f, -65f, 1f),
            "time", 0.5f));
    }

    public void Hide() {
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0f, -615f, 1f),
            "time", 0.5f,
            "oncomplete", "OnHideComplete"));
    }

    void OnHideComplete() {
        gameObject.SetActive(false);
    }
}

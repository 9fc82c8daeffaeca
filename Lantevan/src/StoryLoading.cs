/*
 * Loading overlay for a story step. On show it displays a fixed localized text and a spinner and
 * plays an NPC voice clip; progress and completion are ignored.
 */
using UnityEngine;
public class StoryLoading :BaseLoading {
    public RGBARectangle mask;
    public LoadingCircle circle;
    public NativeRichText text;

    protected override void OnAwake() {
        transform.localPosition = new Vector3(0f, 0f, -900f);
        mask.touchableObject.SetDownEvent(() => { });
        circle.Hide();
        text.text = StringConfig.GetString("NewTutorialStart7");
    }

    protected override void OnShow() {
        gameObject.SetActive(true);
        circle.Show();
        AudioController.Play("NPC/7");
    }

    protected override void OnProcessUpdate(float progress) {
    }

    protected override void OnDone() {
    }

    protected override void OnHide() {
        // Unlike BlackLoading, hiding is immediate, with no fade.
        circle.Hide();
        gameObject.SetActive(false);
    }
}

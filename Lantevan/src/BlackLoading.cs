/*
 * Black full-screen mask whose alpha follows progress. On show it turns opaque and reveals a
 * spinner after half a second. On hide it fades alpha from 1 to 0 over 0.2 seconds through
 * OnAlphaUpdate, then HideDone deactivates it.
 */
using System.Collections;
using UnityEngine;
public class BlackLoading : BaseLoading {
    public RGBARectangle mask;
    public LoadingCircle circle;

    protected override void OnAwake() {
        transform.localPosition = new Vector3(0f, 0f, -900f);
        mask.touchableObject.SetDownEvent(() => { });
        circle.Hide();
        alpha = 0f;
    }

    protected override void OnShow() {
        gameObject.SetActive(true);
        mask.meshWrapper.Color = new Color(0f, 0f, 0f, 1f);
        StartCoroutine(ShowLoadingCircleAfter(0.5f));
    }

    IEnumerator ShowLoadingCircleAfter(float seconds) {
        yield return new WaitForSeconds(seconds);
        circle.Show();
    }

    public float alpha {
        set {
            mask.meshWrapper.Color = new Color(0f, 0f, 0f, value);
        }
    }

    void OnAlphaUpdate(float alpha) {
        mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
    }

    protected override void OnProcessUpdate(float progress) {
        alpha = progress;
    }

    protected override void OnDone() {
    }

    protected override void OnHide() {
        // Stopping coroutines first cancels a pending ShowLoadingCircleAfter, so the circle can't
        // reappear during the fade.
        StopAllCoroutines();
        circle.Hide();
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.2f, "onupdate", "OnAlphaUpdate", "oncomplete", "HideDone"));
    }

    void HideDone() {
        gameObject.SetActive(false);
    }
}

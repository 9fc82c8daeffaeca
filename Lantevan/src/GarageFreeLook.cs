/*
 * Plays a looping camera tour while the garage page is CameraTravel. Entering that page starts
 * FreeLookAnimation, which fades the screen and then cycles through six fixed shots with no end.
 * Each shot snaps the camera to a start pose and tweens it to an end pose. Leaving the page stops
 * both the tweens and the coroutine, and selecting an assembly also stops the coroutine.
 */
using System.Collections;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class GarageFreeLook : MonoBehaviour
{
    private void Awake()
    {
        GarageController.delegateOnAssemblySelected += OnAssemblySelected;
        GaragePageController.delegateOnPageChange += OnPageChanged;
    }

    private void OnDestroy()
    {
        GarageController.delegateOnAssemblySelected -= OnAssemblySelected;
        GaragePageController.delegateOnPageChange -= OnPageChanged;
    }

    private void OnAssemblySelected(CarAssembly assembly)
    {
        // Only coroutines are stopped here; tweens that have already started are left to finish.
        StopAllCoroutines();
    }

    private void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to)
    {
        if (to.Equals(GaragePageController.PageType.CameraTravel))
        {
            StartCoroutine(FreeLookAnimation());
        }
        if (from.Equals(GaragePageController.PageType.CameraTravel))
        {
            this.StopAnimation();
        }
    }
    public void StopAnimation()
    {
        iTween.Stop(gameObject);
        StopAllCoroutines();
    }
    IEnumerator _TransformCamera(Vector3 startPos, Vector3 startAngle, Vector3 endPos, Vector3 endAngle, float time)
    {

        // The start pose is set directly, so each shot begins from the same place wherever the
        // previous shot ended.
        transform.position = startPos;
        transform.rotation = Quaternion.Euler(startAngle);
        iTween.MoveTo(gameObject, endPos, time);
        iTween.MoveTo(gameObject, iTween.Hash("position", endPos, "time", time, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, endAngle, time);
        
        // The caller yields on this coroutine, so the next shot begins only after this time has
        // passed.
        yield return new WaitForSeconds(time);
    }

    IEnumerator FreeLookAnimation()
    {
        var movingRate = 0.2f;

        // The fade colour is fully transparent black before the first fade.
        BlackFade.color = new Color(0, 0, 0, 0);
        BlackFade.FadeIn(1f,0f);
        yield return new WaitForSeconds(1f);
        BlackFade.FadeOut(1,0);
        BlackFade.FadeIn(1, 3);
        // Runs until StopAnimation or StopAllCoroutines ends it; each pass is six shots of four
        // seconds, with fade calls between them.
        while(true)
        {
            // The field of view is set before every shot because the last shot in the loop uses
            // 55.
            camera.fieldOfView = 45;
            yield return StartCoroutine(_TransformCamera(new Vector3(0f, 1.05f, 3.98f), new Vector3(6.42f, 180f, 0f), new Vector3(0f, 1f, 4f), new Vector3(6.42f, 180f, 0f), 4f));

            BlackFade.FadeOut(1f, 0f);
            BlackFade.FadeIn(1, 3);
            camera.fieldOfView = 45;
            yield return StartCoroutine(_TransformCamera(new Vector3(-2.15f, 1.20f, 4f), new Vector3(15.8f, 130f, 22f), new Vector3(-2.15f, 1.20f, 2.45f), new Vector3(15.8f, 130f, 22f), 4f));

            BlackFade.FadeOut(1, 0);
            camera.fieldOfView = 45;

            BlackFade.FadeIn(1, 3);
            yield return StartCoroutine(_TransformCamera(new Vector3(-0.47f, 1.16f, -3.5f), new Vector3(9.2f, 1.11f, 0.40f), new Vector3(0.19f, 1.16f, -3.5f), new Vector3(9.2f, 1.11f, 0.40f), 4f));

            BlackFade.FadeOut(1, 0);
            BlackFade.FadeIn(1, 3);
            camera.fieldOfView = 45;
            yield return StartCoroutine(_TransformCamera(new Vector3(0.020f, 3.0f, 2.5f), new Vector3(71, 180, 0), new Vector3(0.020f, 3.0f, -0.5f), new Vector3(71, 180, 0), 4f));

            BlackFade.FadeOut(1, 0);
            BlackFade.FadeIn(1, 3);
            camera.fieldOfView = 45;
            yield return StartCoroutine(_TransformCamera(new Vector3(1.2f, 0.7f, 3.0f), new Vector3(5, 207, 0), new Vector3(1.3f, 0.7f, 3.0f), new Vector3(5.0f, 207f, 0f), 4f));

            BlackFade.FadeOut(1, 0);
            BlackFade.FadeIn(1, 3);
            camera.fieldOfView = 55;
            yield return StartCoroutine(_TransformCamera(new Vector3(3.1f, 0.2f, 2.6f), new Vector3(-1f, -118, 355), new Vector3(3.3f, 0.20f, 2.6f), new Vector3(-1, -118, 355), 4f));

            BlackFade.FadeOut(1, 0);
            BlackFade.FadeIn(1, 3);
        }
    }
}

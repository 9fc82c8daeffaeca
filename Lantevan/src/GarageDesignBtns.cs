/*
 * Wires three child buttons to garage pages and animates them in and out; the color and decal
 * buttons open the same page. Awake finds them by child name, parks them at local x 552 and hides
 * the panel. Show slides them to x 352 with staggered delays, and Hide runs a coroutine that
 * slides them to x 600 and deactivates the panel after one second. Show stops a pending hide so
 * its late deactivation cannot cancel the new Show.
 */
using System.Collections;
using UnityEngine;


public class GarageDesignBtns : MonoBehaviour
{
    private TouchableObject _btnColor;
    private TouchableObject _btnDecal;
    private TouchableObject _btnLicense;
    private float _aniTimeMove = 0.5f;
    private float _delayTimeMove = 0.1f;

    void Awake()
    {
        // Each child must exist under exactly these names, or Awake throws when GetComponent runs
        // on a null Transform.
        _btnColor = transform.Find("DesignColor").GetComponent<TouchableObject>();
        _btnDecal = transform.Find("DesignDecal").GetComponent<TouchableObject>();
        _btnLicense = transform.Find("DesignLicense").GetComponent<TouchableObject>();


        gameObject.SetActive(false);
        _btnColor.SetClickEvent(() => { GaragePageController.ToPage(GaragePageController.PageType.DesignColorAndDecal); });
        _btnLicense.SetClickEvent(() => { GaragePageController.ToPage(GaragePageController.PageType.DesignLicense); });
        _btnDecal.SetClickEvent(() => { GaragePageController.ToPage(GaragePageController.PageType.DesignColorAndDecal); });

        Utils.SetLocalPosition(_btnColor.gameObject, new Vector2(552, 20));
        Utils.SetLocalPosition(_btnDecal.gameObject, new Vector2(552, -86));
        Utils.SetLocalPosition(_btnLicense.gameObject, new Vector2(552, -187));
    }

    public void Show()
    {
        // Stopping by name works because Hide starts the coroutine by name; without it, the hide's
        // delayed SetActive(false) would hide the panel right after this Show.
        StopCoroutine("_Hide");
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(0, 0, -1);
        // These tweens omit islocal, so x 352 is a world position, while Awake placed the buttons
        // by local position.
        iTween.MoveTo(_btnColor.gameObject,
            iTween.Hash("position", new Vector3(352, _btnColor.transform.position.y, _btnColor.transform.position.z), "time",
                _aniTimeMove, "delay", _delayTimeMove * 2.5));
        // Delays run 0.25, 0.35 and 0.45 s, so the buttons arrive one after another from top to
        // bottom.
        iTween.MoveTo(_btnDecal.gameObject,
            iTween.Hash("position", new Vector3(352, _btnDecal.transform.position.y, _btnDecal.transform.position.z), "time",
                _aniTimeMove, "delay", _delayTimeMove * 3.5));
        iTween.MoveTo(_btnLicense.gameObject,
            iTween.Hash("position", new Vector3(352, _btnLicense.transform.position.y, _btnLicense.transform.position.z), "time",
                _aniTimeMove, "delay", _delayTimeMove * 4.5));
    }

    public void Hide()
    {
        // The coroutine is started by string so Show's StopCoroutine("_Hide") can find it.
        StartCoroutine("_Hide");
    }

    IEnumerator _Hide()
    {
        iTween.MoveTo(_btnColor.gameObject, new Vector3(600, _btnColor.transform.position.y, _btnColor.transform.position.z), _aniTimeMove);
        iTween.MoveTo(_btnDecal.gameObject,
            iTween.Hash("position", new Vector3(600, _btnDecal.transform.position.y, _btnDecal.transform.position.z), "time",
                _aniTimeMove, "delay", _delayTimeMove));
        iTween.MoveTo(_btnLicense.gameObject,
            iTween.Hash("position", new Vector3(600, _btnLicense.transform.position.y, _btnLicense.transform.position.z), "time",
                _aniTimeMove, "delay", _delayTimeMove * 2));
        // One second covers the slowest slide-out, which is the 0.5 s move plus a 0.2 s delay, or
        // 0.7 s, before the panel is deactivated.
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}

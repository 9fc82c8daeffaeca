/*
 * Slides a race info panel in from the right and back out, scaled to fill the extra screen height.
 * Awake parks it at x 350, Show moves it to x 0 over 0.3 s, and Hide moves it back to 350.
 */
using UnityEngine;

/// <summary>
/// レース情報を出します。
/// ホーム・プレイヤー選択画面で
/// </summary>
public class RaceInfoCommonPanelView : MonoBehaviour {

    private float _scale = 1f;
    private Vector2 _size = new Vector2(216, 411);


	/// <summary>
	/// With a UIFit.FitDeltaY of 60, the scale is (60 + 240) / 240 = 1.25, and the wrapper moves
	/// down by the same 60.
	/// </summary>
	void Awake () {

        //下に 広げる余界に対応する
        _scale = (UIFit.FitDeltaY + 240f) / 240f;

        var wrapper = transform.FindChild("ScaleWrapper");

        wrapper.localPosition = new Vector3(425f, -245f - UIFit.FitDeltaY, 0);
        wrapper.localScale = new Vector3(_scale, _scale, 1f);
        Utils.SetPosition(gameObject, new Vector2(350, 0));
	}


    /// <summary>
    /// 情報パネルの表示
    /// </summary>
	public void Show(){
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("islocal",true,"easetype", iTween.EaseType.easeOutSine,"x",0,"time",0.3f));
    }

    /// <summary>
    /// 情報パネルを隠す。
    /// </summary>
    public void Hide()
    {
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "x", 350, "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncomplete", "OnHideComplete"));
    }

    void OnHideComplete()
    {
        Utils.SetPosition(gameObject, new Vector2(350, 0));
    }

}

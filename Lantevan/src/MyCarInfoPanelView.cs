/*
 * Fills a panel with a car's logo, name, tier and score, and slides it in and out from the left
 * edge. Show places it at x -540 and moves it to -370 in 0.3 s. Hide moves it to -550 and then
 * deactivates it in OnHideEnd. Load makes a new instance from the Commons/MyCarInfo prefab.
 */
using UnityEngine;

public class MyCarInfoPanelView : MonoBehaviour
{
    [SerializeField]
    private NativeTextSprite _scoreText;
    [SerializeField]
    private Rect9Mesh _tierBar;
    [SerializeField]
    private NativeTextSprite _tierText;
    [SerializeField]
    private BrandLogoView _carLogo;
    [SerializeField]
    private NativeTextSprite _carName;

    public int posZ = -100;

    public void SetCarInfo(string carLogoName, string carName, int tier, int score)
    {
        // The tier is zero-based. Tier 0 shows "T1" and uses GameConstant.ColorsForT[0] for the
        // bar.
        _tierText.text = "T" + (tier + 1);
        _scoreText.text = "" + score;
        // Fit runs after the text is set, so the sizing is based on the new score string.
        _scoreText.GetComponent<TextScaleFit>().Fit();
        _tierBar.Color = GameConstant.ColorsForT[tier];
        _carLogo.logoName = carLogoName;
        // The name is shown in upper case, converted without regard to the current culture.
        _carName.text = carName.ToUpperInvariant();
    }

    public void Show()
    {
        // The y position adds UIFit.FitDeltaY to 160, and z comes from posZ.
        gameObject.transform.position = new Vector3(-540, 160 + UIFit.FitDeltaY, posZ);
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("easetype", iTween.EaseType.easeOutSine, "x", -370, "time", 0.3f));
    }

    public void Hide()
    {
        // iTween calls OnHideEnd by its name when the move ends, so that method must keep its
        // name.
        iTween.MoveTo(gameObject, iTween.Hash("easetype", iTween.EaseType.easeOutSine, "x", -550, "time", 0.3f, "oncomplete", "OnHideEnd"));
    }

    void OnHideEnd()
    {
        gameObject.SetActive(false);
    }

    public static MyCarInfoPanelView Load()
    {
        var go = Instantiate(UIPrefabManager.Load("Commons/MyCarInfo", false, false)) as GameObject;
        var result = go.GetComponent<MyCarInfoPanelView>();
        return result;
    }
}

/*
 * Shows a pulsing highlight near the bottom of the screen that removes itself when tapped. Awake
 * connects the mask's click to TutorialController's unload and starts the highlight invisible.
 * Show moves it to a given x and fades its alpha back and forth.
 */
using UnityEngine;

public class TutorialEntryBottomBarHighLight : BaseMonoBehaviour
{
  [SerializeField]
  private TouchableObject _mask;

  private void Awake()
  {
    _mask.SetDownEvent(() =>
      {
        return false;
      });
    _mask.SetClickEvent(() =>
      {
        TutorialController.UnloadEntryBottomBarHighLight(); 
      });

    Vector3 fitPos = Camera2D.instance.FitPosition(new Vector3(0f, -240f, 0f));
    transform.localPosition = new Vector3(0f, fitPos.y + 48.31f, -160f);

    iTween.StopByName(gameObject, "AniRollHighLight");
    sprite.meshWrapper.alpha = 0;
    transform.localScale = new Vector3(0.8f, 1, 1);
  }

  public void Show(float posX)
  {
    Vector3 fitPos = Camera2D.instance.FitPosition(new Vector3(0f, -240f, 0f));
    transform.localPosition = new Vector3(posX, fitPos.y + 48.31f, -160f);

    // Stopping the named tween first keeps repeated Show calls from running two fades at once.
    iTween.StopByName(gameObject, "AniRollHighLight");
    sprite.meshWrapper.alpha = 0;

    iTween.ValueTo(
      gameObject,
      iTween.Hash("from", 0, "to", 1, "onupdate", "OnHighLightUpdate",
        "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 0.5f, "name", "AniRollHighLight"));
  }

  private void OnHighLightUpdate(float t)
  {
    sprite.meshWrapper.alpha = t;
  }

}

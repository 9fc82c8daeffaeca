/// <summary>
/// Wraps the club entry's touch area, background, badge sprite and highlight frame behind a small
/// API used by MenuClubEntryControl. Touch handlers are routed through _touch, which shows the
/// highlight on press and hides it on release around whatever action is given. Setting tipStatus
/// picks the badge image and, for the locked state, greys the background and the badge.
/// ShowHighLight and HideHighLight work as a pair: the first saves the z position and moves the
/// entry to z -190, and the second restores the saved z.
/// </summary>
public class MenuClubEntryView : UnityEngine.MonoBehaviour
{
  [UnityEngine.SerializeField]
  private TouchableObject _touch;
  [UnityEngine.SerializeField]
  private Sprite9 _bg;
  [UnityEngine.SerializeField]
  private Sprite _tip;
  [UnityEngine.SerializeField]
  private TextureRegion[] TextureTips;
  [UnityEngine.SerializeField]
  private Sprite9 _highLight;
  private float _z;
  private MenuClubEntryView.TipStatus _tipStatus;

  private void Awake()
  {
    this._highLight.gameObject.SetActive(false);
  }

  public void SetClickEvent(System.Action action)
  {
    this._touch.SetClickEvent(() =>
    {
      if (action == null)
        return;
      action();
    });
  }

  public void SetDownEvent(System.Action<TouchWrapper> action)
  {
    this._touch.SetDownEvent(w =>
    {
      this._highLight.gameObject.SetActive(true);
      if (action != null)
        action(w);
      return true;
    });
  }

  public void SetUpEvent(System.Action action)
  {
    this._touch.SetUpEvent(() =>
    {
      this._highLight.gameObject.SetActive(false);
      if (action == null)
        return;
      action();
    });
  }

  public void ShowHighLight()
  {
    this._z = this.transform.position.z;
    this._highLight.gameObject.SetActive(true);
    this._highLight.gameObject.AddComponent<FadeInOutAnimation>();
    this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, -190f);
  }

  public void HideHighLight()
  {
    this._highLight.gameObject.SetActive(false);
    FadeInOutAnimation    fade = this._highLight.gameObject.GetComponent<FadeInOutAnimation>();
    if (fade != null)
      UnityEngine.Object.Destroy(fade);
    this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this._z);
  }

  public MenuClubEntryView.TipStatus tipStatus
  {
    get
    {
      return this._tipStatus;
    }
    set
    {
      this._tipStatus = value;
      int    index = (int) value;
      this._tip.gameObject.SetActive(value != MenuClubEntryView.TipStatus.IsNormal);
      // TextureTips is indexed by the enum's integer value even for IsNormal, where the badge is
      // hidden. It therefore needs an entry for every member up to IsNormal, which is index 5.
      this._tip.SetImageRegion(this.TextureTips[index]);
      if (value == MenuClubEntryView.TipStatus.IsLocked)
      {
        // The locked badge is shrunk and placed below the centre line at y -50.3 instead of above
        // it at y 50.3.
        this._tip.transform.localScale = new UnityEngine.Vector3(0.5f, 0.4f, 1f);
        this._tip.transform.localPosition = new UnityEngine.Vector3(77f, -50.3f, -1f);
        this._bg.ChangeShaderTo("DragRacing/GreyScale");
        this._tip.ChangeShaderTo("DragRacing/GreyScale");
      }
      else
      {
        this._tip.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
        this._tip.transform.localPosition = new UnityEngine.Vector3(77f, 50.3f, -1f);
        this._bg.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
        this._tip.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
      }
    }
  }

  public float bgHeight
  {
    set
    {
      // Multiplies the current y scale factors of the background and the highlight by the target
      // height over the rectangle height. With a rectangle height of 100 and a value of 150, both
      // y factors grow by 1.5.
      float    ratio = value / this._bg.rectangle.Size.y;
      UnityEngine.Vector2    bgScaleFactor = this._bg.meshWrapper.ScaleFactor;
      UnityEngine.Vector2    highLightScaleFactor = this._highLight.meshWrapper.ScaleFactor;
      this._bg.meshWrapper.ScaleFactor = new UnityEngine.Vector2(bgScaleFactor.x, bgScaleFactor.y * ratio);
      this._highLight.meshWrapper.ScaleFactor = new UnityEngine.Vector2(highLightScaleFactor.x, highLightScaleFactor.y * ratio);
    }
  }

  public enum TipStatus
  {
    IsLocked,
    HasApplication,
    HasGift,
    HasHelp,
    IsRankOver,
    IsNormal,
  }
}

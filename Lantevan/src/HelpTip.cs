/*
 * Keeps one shared tooltip. The first Show loads and instantiates the prefab, and later calls
 * reuse that instance. OnShow parents the tip under the target, sizes its nine-slice background to
 * the text, and places it beside the finger point in world space. Hide does nothing before any
 * Show.
 */
using UnityEngine;

public class HelpTip : MonoBehaviour {

    [SerializeField]
    private NativeRichText _text;
    [SerializeField]
    private Sprite9 _bg;

    private Vector2 _bgOriginalSize {
        get { return _bg.meshWrapper.OrginalSize; }
    }

    public string text {
        set {
            _text.SetRichTextWidthLimitWidth(value, 200);
        }
    }

    private void OnShow(Transform target, string text, Vector3 fingerPos) {
        gameObject.SetActive(true);
        this.text = text;
        transform.parent = target;
        Vector3 pos = fingerPos;
        pos.z = -200;

        // The background is scaled to the text mesh plus 30 units per axis. For example, 170x40
        // text over a 100x50 original gives factors (200/100, 70/50) = (2.0, 1.4). The renderer
        // bounds are read only after this assignment.
        _bg.meshWrapper.ScaleFactor = new Vector2((_text.meshSize.x + 30) / _bgOriginalSize.x, (_text.meshSize.y + 30) / _bgOriginalSize.y);
        // 决定显示位置
        if (pos.x < 0) {
            // The tip moves to the side of the finger facing the origin. With x = -100 and a
            // 300-wide background, x becomes -100 + 150 + 50 = 100. The y axis follows the same
            // rule.
            pos.x = pos.x + _bg.renderer.bounds.size.x / 2 + 50;
        } else {
            pos.x = pos.x - _bg.renderer.bounds.size.x / 2 - 50;
        }
        if (pos.y < 0) {
            pos.y = pos.y + _bg.renderer.bounds.size.y / 2 + 50;
        } else {
            pos.y = pos.y - _bg.renderer.bounds.size.y / 2 - 50;
        }

        transform.position = pos;
        _text.transform.localPosition = new Vector3(0, 0, -1);
    }

    private void OnHide() {
        // Unparenting keeps the shared instance from being destroyed along with a target that is
        // destroyed later.
        transform.parent = null;
        gameObject.SetActive(false);
    }



    private static HelpTip _instance;

    public static void Show(Transform target, string text, Vector3 fingerPos) {
        if (_instance == null) {
            GameObject prefab = UIPrefabManager.Load("Tutorial/HelpTip");
            _instance = ((GameObject)GameObject.Instantiate(prefab)).GetComponent<HelpTip>();
        }
        _instance.OnShow(target, text, fingerPos);
    }

    public static void Hide() {
        if (_instance != null) {
            _instance.OnHide();
        }

    }
}

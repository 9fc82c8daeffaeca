/*
 * Handles a description bar that waits at fitted Y 400, slides to Y 200 on Show and back on Hide,
 * deactivating once the slide-out finishes. Its text is limited to 600 width, and isAssemblyMax
 * switches it between a yellow gradient and flat blue.
 */
using UnityEngine;

public class GarageDescriptionBar : MonoBehaviour
{
    [SerializeField] private NativeTextSprite _description;

    void Awake()
    {
        // The start position equals Hide's target, so each Show slides in from the same place.
        transform.localPosition = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, 400, 0));
        gameObject.SetActive(false);
    }

    public string description
    {
        set { _description.SetTextWithLimitWidth(value, 600f); }
    }

    public bool isAssemblyMax
    {
        set
        {
            // Both gradient ends are set before ApplyGradient, which uses them.
            if (value)
            {
                _description.textMesh.isColorGradual = true;
                _description.textMesh.gradientColorStart = new Color(0xfe / 255f, 0xfb / 255f, 0xe3 / 255f,1); // light yellow
                _description.textMesh.gradientColorEnd = new Color(0xf8 / 255f, 0xdc / 255f, 0xad / 255f,1); // dark yellow
                _description.textMesh.ApplyGradient();
            }
            else
            {
                _description.textMesh.isColorGradual = false;
                _description.textMesh.Color = new Color(142f / 255, 176f / 255, 188f / 255);
            }
        } // blue
    }

    public void Show()
    {
        gameObject.SetActive(true);
        Vector3 showPos = Camera2D.instance.FitPosition(new Vector3(0f, 200f, 0f));
        iTween.MoveTo(gameObject,
            iTween.Hash("islocal", true, "position", showPos, "time", 0.5f));
    }

    public void Hide()
    {
        Vector3 showPos = Camera2D.instance.FitPosition(new Vector3(0f, 400f, 0f));
        // iTween calls OnHideComplete by name on this object when the move ends.
        iTween.MoveTo(gameObject,
            iTween.Hash("islocal", true, "position", showPos, "time", 0.5f, "oncomplete", "OnHideComplete"));
    }

    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }
}

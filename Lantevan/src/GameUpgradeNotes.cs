/*
 * Reports a layout size for a rich-text item: the width is always 400 and the height is the text's
 * rendered height, measured as if the text were unscaled.
 */
using UnityEngine;

public class GameUpgradeNotes : UIContainerItem
{
    [SerializeField]
    private NativeRichText _description;

    public override Vector2 size
    {
        get
        {
            // Renderer bounds are in world space. The text is detached and set to unit scale so
            // that parent scaling does not change the measured height. The parent and the original
            // local scale are then restored.
            Vector3 scale = _description.transform.localScale;
            _description.transform.parent = null;
            _description.transform.localScale = Vector3.one;
            Vector2 size = new Vector2(400, _description.renderer.bounds.size.y);
            _description.transform.parent = transform;
            _description.transform.localScale = scale;
            return size;
        }
    }

    /// <summary>
    /// Runs from the component's inspector context menu. It logs the measured text height at error
    /// level.
    /// </summary>
    [ContextMenu("test")]
    public void test()
    {
        Debug.LogError(_description.renderer.bounds.size.y);
    }
}

/*
 * Swaps a text field's background region and text color as the field gains or loses focus. A
 * focused field shows the focused region with green text. An unfocused field shows the normal
 * region, with grey text when empty and green otherwise.
 */
using UnityEngine;

/// <summary>
/// Both components are fetched in Awake without null checks, so requiring them keeps that lookup
/// valid.
/// </summary>
[RequireComponent(typeof(Sprite))]
[RequireComponent(typeof(UITextInput))]
public class TextInputControl : BaseMonoBehaviour
{
    public TextureRegion focused;
    public TextureRegion normal;

    private void Awake()
    {
        UITextInput input = GetComponent<UITextInput>();
        input.delegateStatus += isActive =>
        {
            if (isActive)
            {
                sprite.SetImageRegion(focused);
                input.textSprite.textMesh.Color = Color.green;
            }
            else
            {
                sprite.SetImageRegion(normal);
                if (input.text == string.Empty)
                {
                    input.textSprite.textMesh.Color = Color.grey;
                }
                else
                {
                    input.textSprite.textMesh.Color = Color.green;
                }

            }
        };
    }
}

/*
 * Draws a string as text: the text setter splits it into lines, asks the TextFont for each line's
 * CharInfo array and hands the jagged array to TextMeshWrapper.UpdateMesh. Changing the font
 * switches the renderer to that font's first material and rebuilds the text. The text setter needs
 * _font to be set.
 */
using UnityEngine;
using System;
/// <summary>
/// Text sprite.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(TextMeshWrapper))]
[AddComponentMenu("Sprite/TextSprite")]
[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class TextSprite : BaseMonoBehaviour {

    private TextMeshWrapper _textMeshWrapper;

    [SerializeField]
    private TextFont _font;

    [SerializeField]
    private string _text = string.Empty;

    #region MonoBehaviour customization
    private void Awake()
    {
        if (_font != null)
        {
            // Assigning the serialized text to itself runs the setter, so the mesh is built on
            // load. This is skipped without a font because the setter reads _font.
            this.text = this.text;
        }
    }
    #endregion

    #region exposed managers

    public TextMeshWrapper textMesh
    {
        get
        {
            if (_textMeshWrapper == null)
            {
                _textMeshWrapper = GetComponent<TextMeshWrapper>();
            }

            return _textMeshWrapper;
        }
    }

    public Shader shader
    {
        get
        {
            if (renderer.sharedMaterial == null)
            {
                return null;
            }

            return renderer.sharedMaterial.shader;
        }
    }
    #endregion

    public TextFont font
    {
        get
        {
            return _font;
        }
        set
        {
            _font = value;
            ChangeShaderTo(0);
            this.text = _text;
        }
    }

    public string text
    {
        get
        {
            return _text;
        }
        set
        {
            _text = value;

            // StringSplitOptions.None keeps empty lines: two newlines in a row give an empty
            // middle entry, a trailing newline gives an empty last entry, and an empty string
            // gives one empty entry.
            string[] texts = _text.Split(new string[] { "\n" }, StringSplitOptions.None);
            CharInfo[][] charInfos = new CharInfo[texts.Length][];
            for (int i = 0; i < texts.Length; i++)
            {
                charInfos[i] = _font.GetCharInfos(texts[i]);
            }

            textMesh.UpdateMesh(charInfos);
        }
    }

    #region info
    /// <summary>
    /// Changes the shader with the given name.
    /// </summary>
    /// <param name='shaderName'>
    /// Shader name.
    /// </param>
    public bool ChangeShaderTo(string shaderName)
    {
        Shader shader = Shader.Find(shaderName);

        if (shader == null)
        {
            return false;
        }

        // Returns false when no shader has that name or the font's IndexOf does not find it.
        int shaderIndex = _font.IndexOf(shader);

        if (shaderIndex < 0)
        {
            return false;
        }

        ChangeShaderTo(shaderIndex);

        return true;
    }

    /// <summary>
    ///  Switch shader to avaiable shader at index
    /// </summary>
    public void ChangeShaderTo(int index)
    {
        // There is no range check, so index must lie within _font.materials.
        renderer.material = _font.materials[index];
    }

    /// <summary>
    /// Gets or sets the sprite's color.
    /// </summary>
    public Color Color
    {
        get
        {
            return textMesh.Color;
        }
        set
        {
            textMesh.Color = value;
        }
    }
    #endregion
}

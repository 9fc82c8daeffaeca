/*
 * Renders a string by caching each line's glyph metrics and handing them to the TextMeshWrapper,
 * which rebuilds the mesh. Assigning text is the central path: it splits the string on newlines,
 * requests the glyphs into the font texture, fills charaInfos and calls UpdateMesh with the
 * spacing scale. The style, size and spacing setters reassign text to itself to rerun that path.
 * The width helpers add up scaled glyph widths, then clip the string with an ellipsis or wrap it
 * at spaces before assigning it. When the font texture is rebuilt, the text is refreshed at once
 * if visible; otherwise it is marked dirty so that OnBecameVisible refreshes it during play.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer), typeof(TextMeshWrapper))]
[AddComponentMenu("Sprite/NativeTextSprite")]
[ExecuteInEditMode]
public class NativeTextSprite : BaseMonoBehaviour {
    /// <summary>
    /// Filled lazily by the textMesh getter on first use.
    /// </summary>
    private TextMeshWrapper _textMeshWrapper;
    public TextMeshWrapper textMesh {
        get {
            if(_textMeshWrapper == null)
                _textMeshWrapper = GetComponent<TextMeshWrapper>();
            return _textMeshWrapper;
        }            
    }

    public Shader shader {
        get {
            // Returns null when the renderer has no shared material, instead of reading a shader.
            if(renderer.sharedMaterial == null)
                return null;
            return renderer.sharedMaterial.shader;    
        }
    }

    [SerializeField]
    private Font _font;
    public Font font {
        get { return _font; }
        set {
            _font = value;
        }
    }

    [SerializeField]
    private FontStyle _fontStyles;
    public FontStyle fontStyle {
        get { return _fontStyles; }
        set {
            _fontStyles = value;
            // Reassigning text to itself reruns glyph lookup and the mesh rebuild so that the new
            // style shows.
            text = text; 
        }
    }

    [SerializeField]
    private int _fontSize = 20;
    public int fontSize {
        get { return _fontSize; }
        set {
            _fontSize = value;
            text = text;
        }
    }

    [SerializeField]
    private bool _isDynamic;
    public bool isDynamic {
        get { return _isDynamic; }
        set { _isDynamic = value; }
    }

    public Material material {
        get {
            return renderer.sharedMaterial;    
        }
        set {
            renderer.sharedMaterial = value;    
        }
    }

    /// <summary>
    /// Takes the first material, among those FontMaterialManager lists for the current font, whose
    /// name matches exactly; the material stays unchanged if the list is null or nothing matches.
    /// </summary>
    public void ChangeMaterialTo(string materialName) {
        var materials = FontMaterialManager.INSTANCE.FindAvaliableMaterialsByFont(font);

        if(materials == null)
            return;

        for(int i = 0 ; i < materials.Length; ++i) {
            if(materials[i].name == materialName) {
                material = materials[i];
                return;
            }
        }
    }

    [SerializeField]
    private float _intervalScale = 1f;
    public float intervalScale {
        get { return _intervalScale; }
        set {
              // This factor multiplies every glyph width in the measuring helpers and is passed to
              // UpdateMesh as well.
              _intervalScale = value;
				text = text;
		}
    }

    #region new method
    /// <summary>
    /// Holds one array per newline-separated line, replaced on every text assignment; it stays null
    /// until text is first assigned.
    /// </summary>
    private CharacterInfo[][] charaInfos;
    /// <summary>
    /// Sums the scaled widths of XCount glyphs starting at xStart on line yIndex, for example
    /// widths 10 and 12 at scale 1.5 give 33.
    /// </summary>
    public float CalculateWidth(int xStart, int XCount, int yIndex = 0)
    {
        if (charaInfos == null) return 0f;
        var len = 0f;
        for (int i = xStart; i < xStart + XCount; i++)
        {            
            len += charaInfos[yIndex][i].width * _intervalScale;
        }
        return len;
    }

    public float MeasureWidth(string text) {
        if(text == null)
            return 0f;

        // Requesting the characters first makes their glyph info available to GetCharacterInfo;
        // dynamic fonts need the size and style as well.
        if(_isDynamic) {
            font.RequestCharactersInTexture(text, _fontSize, _fontStyles);
        } else {
            font.RequestCharactersInTexture(text);
        }
        
        CharacterInfo info;
        var length = 0f;
        for(int i = 0; i < text.Length; ++i) {
            var ret = isDynamic ? font.GetCharacterInfo(text[i], out info, _fontSize, _fontStyles) : font.GetCharacterInfo(text[i], out info);
            // Characters the font cannot supply add no width.
            if(ret) {
                length += info.width * _intervalScale;
            }
        }
        return length;
    }

    /// <summary>
    /// Keeps characters while their scaled widths fit in width; at the first one that would
    /// overflow it appends "..." and stops. With width 25 and glyphs 10 wide, "abcd" becomes
    /// "ab..." because the third glyph gives 30. The ellipsis itself is not measured.
    /// </summary>
    public void SetClipTextWithLimitWidth(string text, float width) {
        if (text == null) {
            this.text = string.Empty;
            return;
        }            

        if (_isDynamic) {
            font.RequestCharactersInTexture(text, _fontSize, _fontStyles);
        } else {
            font.RequestCharactersInTexture(text);
        }

        float totalLength = 0f;

        System.Text.StringBuilder result = new System.Text.StringBuilder();
        {
            CharacterInfo info;
            for (int i = 0; i < text.Length; ++i)
            {
                var ret = isDynamic ? font.GetCharacterInfo(text[i], out info, _fontSize, _fontStyles) : font.GetCharacterInfo(text[i], out info);
                var charWidth = info.width * _intervalScale;
                if (ret)
                {
                    if (totalLength + charWidth > width) //out of width, clip text here
                    {
                        result.Append("...");
                        this.text = result.ToString();
                        return;
                    }

                    totalLength += charWidth;
                    result.Append(text[i]);   
                }
            }
        }

        this.text = result.ToString();
    }

    public void SetTextWithLimitWidth(string text, float width) {
        if (text == null) {
            this.text = string.Empty;
            return;
        }

        if (_isDynamic) {
            font.RequestCharactersInTexture(text, _fontSize, _fontStyles);
        } else {
            font.RequestCharactersInTexture(text);
        }

        System.Text.StringBuilder result = new System.Text.StringBuilder();
        CharacterInfo info;
        float totalLength = 0f;
        // Splitting on single spaces means consecutive spaces give empty words of zero width, each
        // still followed by a space.
        string[] words = text.Split(new char[] { ' ' });
        var blankWidth = MeasureWidth(" ");
        for (int wi = 0; wi < words.Length; wi++)
        {
            string word = words[wi];
            var wordWidth = MeasureWidth(word);
            // A word wider than the whole line is broken by character, and a space is added after
            // it.
            if (wordWidth > width) //this word length out of width, each char put
            {
                for (int i = 0; i < word.Length; ++i)
                {

                    var ret = isDynamic ? font.GetCharacterInfo(word[i], out info, _fontSize, _fontStyles) : font.GetCharacterInfo(word[i], out info);
                    var charWidth = info.width * _intervalScale;

                    if (ret)
                    {
                        if (totalLength + charWidth > width) //out of width, append new line
                        {
                            result.AppendLine();
                            totalLength = 0f;
                        }

                        result.Append(word[i]);
                        totalLength += charWidth;
                    }

                }
                result.Append(' ');
                totalLength += blankWidth;
            }
            else
            {
                // With width 100, a line at 60 and a 50-wide word, 110 overflows, so trailing
                // spaces are trimmed and the word starts a new line.
                if (totalLength + wordWidth > width)
                {
                    result = new System.Text.StringBuilder(result.ToString().TrimEnd(' '));
                    result.AppendLine();
                    totalLength = 0f;
                }

                result.Append(word + ' ');
                totalLength += wordWidth + blankWidth;
            }
        }

        //trim last line blank char
        this.text = result.ToString().TrimEnd(' ');
    }

    #endregion
    [SerializeField]
    private string _text = string.Empty;
    public string text {
        get { return _text; }
        set {
            // Without a font the value is discarded, not stored.
            if(font == null) {
                Debug.LogWarning("font is not assigned");
                return;
            }
            _text = (value == null) ? string.Empty : value;
            // Only "\n" separates lines; a "\r" stays in the line as a character.
            string[] texts = _text.Split(new string[]{ "\n" }, System.StringSplitOptions.None);
            charaInfos = new CharacterInfo[ texts.Length ][];

            for(int i = 0; i < texts.Length; ++i) {
                charaInfos[i] = new CharacterInfo[ texts[i].Length ];
                
                if(_isDynamic) {                    
                    font.RequestCharactersInTexture(texts[i], _fontSize, _fontStyles);
                } else {
                    font.RequestCharactersInTexture(texts[i]);
                }
                
                for(int j = 0; j < texts[i].Length; ++j) {
                    if(isDynamic) {
                        font.GetCharacterInfo(texts[i][j], out charaInfos[i][j], _fontSize, _fontStyles);
                    } else {
                        font.GetCharacterInfo(texts[i][j], out charaInfos[i][j]);
                    }
                }
            }
             
            textMesh.UpdateMesh(charaInfos, _intervalScale);
        }
    }

    /// <summary>
    /// Starts true so that the first time the sprite becomes visible in play it refreshes its text.
    /// </summary>
    private bool _isDirty = true;
    void Awake() {
        // The rebuild callback is subscribed only if a font is set at Awake, and OnDestroy removes
        // it again.
        if(_font != null) {
            _font.textureRebuildCallback += OnFontTextureRebuild;
        }

    }

    void OnDestroy() {
        if(_font != null) {
            _font.textureRebuildCallback -= OnFontTextureRebuild;
        }
    }

    void OnBecameVisible() {
        // Deferred refreshes happen only in play mode.
        if(!Application.isPlaying)
            return;

        if(_isDirty) {
            text = text;
            _isDirty = false;
        }
    }

    /// <summary>
    /// Glyph info cached before a font texture rebuild may no longer match the texture, so it is
    /// read again now or when the sprite is next seen.
    /// </summary>
    void OnFontTextureRebuild() {
        if(renderer.isVisible) {
            text = text;
        } else {
            _isDirty = true;
        }
    }
}

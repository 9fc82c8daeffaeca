/*
 * Keeps an asset, loaded from Resources, that pairs fonts with extra materials and copies each
 * font's atlas texture onto its paired materials. INSTANCE loads and caches the asset on first
 * access. Apply runs over every entry. Lookups return the materials paired with a given font, or
 * the list of fonts in entry order.
 */
using UnityEngine;

public class FontMaterialManager : ScriptableObject {

	private static FontMaterialManager _instance;
	public static FontMaterialManager INSTANCE {
		get { 
			if(_instance == null) {
				// Resources.Load takes a path relative to a Resources folder, so this names the
				// same asset as path below. A missing asset leaves _instance null, and the load is
				// tried again on the next access.
				_instance = Resources.Load(@"Font/FontMaterialManager", typeof(FontMaterialManager)) as FontMaterialManager;
			}
			return _instance;
		}
	}
	public static string path {
		get {
			return folder + "/FontMaterialManager";
		}
	}
	public static string folder {
		get {
			return "Assets/Resources/Font";
		}
	}


	
	[System.Serializable]
	public class CustomFont {
		
		[SerializeField]
		private Font _font;
		[SerializeField]
		private Material[] _material;
		



		internal void Apply()
		{
			// Every material gets the texture of the font's own material, so they render the same
			// glyph atlas.
			for(int i = 0; i < _material.Length; ++ i) {
				_material[i].mainTexture = _font.material.mainTexture;
			}
		}

		public Material[] materials {
			get {
				return _material;
			}
		}

		public Font font {
			get {
				return _font;
			}
		}
	}
	
	
	[SerializeField]
	private CustomFont[] fonts;
	


	public void Apply() {
		for(int i = 0; i < fonts.Length; ++ i) {
			fonts[i].Apply();
		}
	}

	public Material[] FindAvaliableMaterialsByFont(Font font) {
		// Fonts are compared by reference and the first matching entry wins if a font is listed
		// twice.
		for(int i = 0; i < fonts.Length; ++ i) {
			if(fonts[i].font == font) {
				return fonts[i].materials; 
			}
		}
		// No match gives null, not an empty array.
		return null;
	}

	public Font[] GetFonts() {
		// The result has one slot per entry, in the same order as fonts.
		Font[] retval = new Font[fonts.Length];
		for(int i = 0; i < fonts.Length; ++ i) {
			retval[i] = fonts[i].font;
		}
		return retval;
	}
}

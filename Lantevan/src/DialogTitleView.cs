/*
 * Controls a dialog title's text on the same GameObject. It sets the string (optionally looked up,
 * always upper-cased), switches between two gradient colour pairs, wraps or clips the text to a
 * width, and picks a font material by name. Components are fetched with GetComponent on each call,
 * and the text members return quietly when NativeTextSprite is missing. Load instantiates the
 * shared title prefab and returns its view.
 */
using UnityEngine;

public class DialogTitleView : BaseMonoBehaviour
{
		[SerializeField]
		private FontMaterialManager _fontManager;
	
		/// <summary>
		/// Gradient for the non-golden title: index 0 feeds gradientColorStart and index 1 feeds
		/// gradientColorEnd, as with _GoldColor.
		/// </summary>
		Color[] _whiteColor = new Color[2]
	{
		new Color(0.9294118f,0.9294118f,0.9294118f,1f),
		new Color(0.8f,0.8745098f,0.9294118f)
	};
	Color[] _GoldColor = new Color[2]
	{
		new Color(0.9764706f,1f,0.5372549f),
		new Color(1,0.8f,0.14117648f,1)
	};
	/// <summary>
	/// Written only by the isGolden setter. It starts true, but no gradient is applied until the
	/// setter runs.
	/// </summary>
	bool _isGolden = true;

	public bool isGolden
	{
		set
		{
			_isGolden = value;
			if (value == true)
			{
				GetComponent<TextMeshWrapper>().gradientColorStart = _GoldColor[0];
				GetComponent<TextMeshWrapper>().gradientColorEnd = _GoldColor[1];
			}
			else
			{
				GetComponent<TextMeshWrapper>().gradientColorStart = _whiteColor[0];
				GetComponent<TextMeshWrapper>().gradientColorEnd = _whiteColor[1];
			}
		}
	}

	/// <summary>
	/// With isConfig, name is a StringConfig key and the looked-up string is shown. Otherwise name
	/// is shown as given. Either way it is upper-cased with the invariant culture.
	/// </summary>
	public void SetTitle (string name, bool isConfig = true)
	{
		NativeTextSprite nativeText = GetComponent<NativeTextSprite>();
		if (nativeText == null)
		{
			return;
		}
		if (isConfig)
		{
			nativeText.text = StringConfig.GetString(name).ToUpperInvariant();
		}
		else
		{
			nativeText.text = name.ToUpperInvariant();
		}
	}

	public TextScaleFit scaleFit
	{
		get
		{	
			// On first access this adds the component with zero limit width and scale and with
			// fitting on start turned off, so callers set those values before relying on it.
			TextScaleFit textScaleFit = GetComponent<TextScaleFit>();
			if (textScaleFit == null)
			{
				gameObject.AddComponent<TextScaleFit>();
				textScaleFit = GetComponent<TextScaleFit>();
				textScaleFit.limitWidth = 0;
				textScaleFit.defaultScale = 0;
				textScaleFit.needFitOnStart = false;
			}
			return textScaleFit;
		}
	}

	/// <summary>
	/// Wraps the text already on the sprite again. Widths of zero or less are ignored.
	/// </summary>
	public void SetTextWithLimitWidth (float linebreakWidth)
	{
		if (linebreakWidth <= 0.0f)
		{
			return;
		}
		NativeTextSprite nativeText = GetComponent<NativeTextSprite>();
		if (nativeText == null)
		{
			return;
		}
		nativeText.SetTextWithLimitWidth(nativeText.text, linebreakWidth);
	}

	/// <summary>
	/// Same guards as SetTextWithLimitWidth, but clips the text instead of wrapping it.
	/// </summary>
	public void SetClipTextWithLimitWidth (float linebreakWidth)
	{
		if (linebreakWidth <= 0.0f)
		{
			return;
		}
		NativeTextSprite nativeText = GetComponent<NativeTextSprite>();
		if (nativeText == null)
		{
			return;
		}
		nativeText.SetClipTextWithLimitWidth(nativeText.text, linebreakWidth);
	}

	/// <summary>
	/// True selects the font's material whose name ends in _ZGreater, and false the one ending in
	/// _GUI. If no available material has that name, the current material stays.
	/// </summary>
	public bool isClip {
		set{
			NativeTextSprite nativeText = GetComponent<NativeTextSprite>();
			if (nativeText == null)
			{
				return;
			}
			if (value)
			{
				Material[] mts = _fontManager.FindAvaliableMaterialsByFont(nativeText.font);
				for (int i = 0; i < mts.Length; i++)
				{
					if (mts[i].name == "SF Quartzite_ZGreater")
					{
						nativeText.material = mts[i];
						break;
					}
				}
			}
			else{
				Material[] mts = _fontManager.FindAvaliableMaterialsByFont(nativeText.font);
				for (int i = 0; i < mts.Length; i++)
				{
					if (mts[i].name == "SF Quartzite_GUI")
					{
						nativeText.material = mts[i];
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Each call instantiates a new title object, which is not cached.
	/// </summary>
	public static DialogTitleView Load()
	{
		GameObject titleObj = UnityEngine.Object.Instantiate((UnityEngine.Object)UIPrefabManager.Load("CommonDialogs/DialogTitle")) as GameObject;
		return titleObj.GetComponent<DialogTitleView>();
	}
}

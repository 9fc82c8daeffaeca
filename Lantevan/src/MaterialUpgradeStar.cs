using UnityEngine;

/// <summary>
/// One star of a material slot row or a chest grade: full, empty or locked. A full star takes the
/// colour of the material level, or of the chest grade after SetForChest.
/// </summary>
[RequireComponent(typeof(Sprite))]
public class MaterialUpgradeStar : BaseMonoBehaviour
{
	public enum Status
	{
		Full,
		Empty,
		Locked
	}

	[SerializeField]
	private TextureRegion _full;
	[SerializeField]
	private TextureRegion _empty;
	[SerializeField]
	private TextureRegion _locked;

	/// <summary>
	/// Material level colours 0-4, as the material slot frames use.
	/// </summary>
	public static readonly Color[] LevelColors = new Color[]
	{
		new Color(0xe4 / 255f, 0xe4 / 255f, 0xe4 / 255f, 1f),
		new Color(0x73 / 255f, 0xee / 255f, 0xa7 / 255f, 1f),
		new Color(0x52 / 255f, 0xc3 / 255f, 0xf8 / 255f, 1f),
		new Color(0xd0 / 255f, 0x70 / 255f, 0xd9 / 255f, 1f),
		new Color(0xe1 / 255f, 0xa3 / 255f, 0x6c / 255f, 1f)
	};

	/// <summary>
	/// Chest grade colours, indexed by the ChestType value (0-3), as the bag chest frames use.
	/// </summary>
	public static readonly Color[] ChestColors = new Color[]
	{
		new Color(250f / 255f, 212f / 255f, 56f / 255f, 1),
		new Color(208f / 255f, 215f / 255f, 225f / 255f, 1),
		new Color(158f / 255f, 103f / 255f, 67f / 255f, 1),
		new Color(250f / 255f, 212f / 255f, 56f / 255f, 1)
	};

	private Status _status = Status.Full;

	public Status status {
		get {
			return _status;
		}
		set {
			_status = value;
			sprite.SetImageRegion(value == Status.Full ? _full : value == Status.Empty ? _empty : _locked);
			if (value != Status.Full)
				sprite.meshWrapper.Color = Color.white;
		}
	}

	/// <summary>
	/// Levels outside 0-4 are clamped.
	/// </summary>
	public int level {
		set {
			sprite.meshWrapper.Color = LevelColors[value < 0 ? 0 : Mathf.Min(value, LevelColors.Length - 1)];
		}
	}

	public void SetForChest(ChestType type)
	{
		sprite.meshWrapper.Color = ChestColors[(int)type];
	}

	public bool isClip {
		set {
			sprite.ChangeShaderTo(value ? "Lantevan2D/TransColorZGreater" : "Lantevan2D/UnlitTransparentVertexColor");
		}
	}
}

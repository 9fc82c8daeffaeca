using UnityEngine;

/// <summary>
/// A small box naming one kind of bonus a chest or pack can give when opened. Its frame takes the
/// colour of the item level.
/// </summary>
public class ChestQuestBoxView : MonoBehaviour
{
	/// <summary>
	/// A bag chest casts the box index 0-2 to this type, so Quest, Gold and Dollar keep 0-2.
	/// </summary>
	public enum ChestQuestBonusType
	{
		Quest = 0,
		Gold = 1,
		Dollar = 2,
		ConstantPackage = 3,
		RandomPackage = 4
	}

	[SerializeField]
	private Sprite _icon;
	[SerializeField]
	private Sprite _frame;
	[SerializeField]
	private TextureRegion[] _bonusIcons;

	private ChestQuestBonusType _bonusType;

	public ChestQuestBonusType bonusType {
		get {
			return _bonusType;
		}
		set {
			_bonusType = value;
			_icon.SetImageRegion(_bonusIcons[(int)value]);
		}
	}

	public int materialLevel {
		set {
			_frame.meshWrapper.Color = MaterialUpgradeStar.LevelColors[value < 0 ? 0 : Mathf.Min(value, MaterialUpgradeStar.LevelColors.Length - 1)];
		}
	}

	public bool isShow {
		set {
			gameObject.SetActive(value);
		}
	}

	public bool isClip {
		set {
			BroadcastMessage("ChangeShaderTo", value ? "Lantevan2D/TransColorZGreater" : "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
		}
	}
}

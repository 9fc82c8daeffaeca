using UnityEngine;

/// <summary>
/// The picture of a chest of one grade.
/// </summary>
public class ChestBoxView : MonoBehaviour
{
	[SerializeField]
	private Sprite _box;
	/// <summary>
	/// One image per grade, indexed by the ChestType value.
	/// </summary>
	[SerializeField]
	private TextureRegion[] _boxImages;

	private ChestType _chestType;

	public ChestType chestType {
		get {
			return _chestType;
		}
		set {
			_chestType = value;
			_box.SetImageRegion(_boxImages[(int)value]);
		}
	}

	public bool isClip {
		set {
			BroadcastMessage("ChangeShaderTo", value ? "Lantevan2D/TransColorZGreater" : "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
		}
	}
}

/*
 * Shows one attribute gain row: an icon picked by attribute kind, a per-mille value text, and a
 * clip mode that switches the row's shaders and the text's font material together, between a
 * depth-tested variant and the plain GUI one.
 */
using UnityEngine;

public class MaterialUpgradeAttrChangeItemView : MonoBehaviour
{
	public enum AttributeType
	{
		MaxSpeed = 0,
		Weight,
		GearBox,
		Grip,
		Power,
		Nitrous
	}
	[SerializeField] private Sprite _icon;
	[SerializeField] private TextMesh _value;

	[SerializeField] private TextureRegion[] TextureIcons;

	[SerializeField] private FontMaterialManager _fontManager;


	public AttributeType attributeType
	{
		set
		{
			int index = (int) value;

			// The enum's integer value indexes TextureIcons, so the array needs one region per
			// attribute in enum order, six in all.
			_icon.SetImageRegion(TextureIcons[index]);
		}
	}

	public float attributeValue
	{
		set
		{
			// The input is a fraction, so 0.0125 becomes 12.5 and prints as "+12.50‰".
			_value.text = "+" + (value * 1000f).ToString("0.00") + "‰";
		}
	}

	public bool isClip
	{
		set
		{
			if (value)
			{
				BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);

				// If no material of the font carries the matching name, the text keeps its current
				// material.
				Material[] materials = _fontManager.FindAvaliableMaterialsByFont(_value.font);
				for (int i = 0; i < materials.Length; i++)
				{
					if (materials[i].name == "AdobeHeitiStd-Regular_ZGreater") {
						_value.renderer.sharedMaterial = materials[i];
						break;
					}
				}

			}
			else
			{
				BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);

				Material[] materials = _fontManager.FindAvaliableMaterialsByFont(_value.font);
				for (int i = 0; i < materials.Length; i++)
				{
					if (materials[i].name == "AdobeHeitiStd-Regular_GUI") {
						_value.renderer.sharedMaterial = materials[i];
						break;
					}
				}

			}
		}
	}
}

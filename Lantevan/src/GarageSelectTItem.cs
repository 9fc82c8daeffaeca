using System;
using UnityEngine;

/// <summary>
/// One tier tab of the garage's car picker, labelled T1-T6.
/// </summary>
public class GarageSelectTItem : MonoBehaviour
{
	[SerializeField]
	private NativeTextSprite _label;
	[SerializeField]
	private TouchableObject _touch;

	private static readonly Color SelectedColor = Color.white;
	private static readonly Color NormalColor = new Color(0.6f, 0.6f, 0.6f, 1f);

	/// <summary>
	/// Tiers count from 0 and show from 1.
	/// </summary>
	public int tier {
		set {
			_label.text = "T" + (value + 1);
		}
	}

	public bool isSelect {
		set {
			_label.textMesh.Color = value ? SelectedColor : NormalColor;
		}
	}

	public void SetClickEvent(Action onClick)
	{
		_touch.SetClickEvent(onClick);
	}
}

using UnityEngine;

/// <summary>
/// One item of the bag's level wheel: the first shows the "all levels" icon, the others a level
/// number on a frame of that level's colour.
/// </summary>
public class BagPanelColorTabView : UIContainerItem
{
	[SerializeField] private GameObject _icon;
	[SerializeField] private NativeTextSprite _level;
	[SerializeField] private Sprite _frame;
	[SerializeField] private GameObject _selectedFrame;
	[SerializeField] private Vector2 _size = new Vector2(70, 70);

	public bool isIcon {
		set {
			_icon.SetActive(value);
			_level.gameObject.SetActive(!value);
		}
	}

	public bool isSelected {
		set {
			_selectedFrame.SetActive(value);
		}
	}

	/// <summary>
	/// Wheel item n stands for material level n - 1 (item 0 is "all"), shown one-based.
	/// </summary>
	public int level {
		set {
			_level.text = value.ToString();
			int colorIndex = value - 1;
			_frame.meshWrapper.Color = MaterialUpgradeStar.LevelColors[colorIndex < 0 ? 0 : Mathf.Min(colorIndex, MaterialUpgradeStar.LevelColors.Length - 1)];
		}
	}

	public override Vector2 size {
		get {
			return _size;
		}
	}
}

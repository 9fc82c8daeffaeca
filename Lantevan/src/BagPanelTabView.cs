using UnityEngine;
using System;

/// <summary>
/// One category tab of the bag. The first tab is the big "all" tab; a disabled tab is greyed and
/// ignores clicks.
/// </summary>
public class BagPanelTabView : MonoBehaviour
{
	[SerializeField] private GameObject _bigBg;
	[SerializeField] private GameObject _smallBg;
	[SerializeField] private Sprite _icon;
	[SerializeField] private TextureRegion[] _tabIcons;
	[SerializeField] private NativeTextSprite _tabLabel;
	[SerializeField] private GameObject _selectedFrame;
	[SerializeField] private TouchableObject _touch;

	private bool _isEnable = true;

	public bool isBig {
		set {
			_bigBg.SetActive(value);
			_smallBg.SetActive(!value);
		}
	}

	/// <summary>
	/// The tab index picks the category icon.
	/// </summary>
	public int tabIndex {
		set {
			_icon.SetImageRegion(_tabIcons[value]);
		}
	}

	public string tabLabel {
		set {
			_tabLabel.text = value;
		}
	}

	public bool isSelected {
		set {
			_selectedFrame.SetActive(value);
		}
	}

	public bool isEnable {
		set {
			_isEnable = value;
			BroadcastMessage("ChangeShaderTo", value ? "Lantevan2D/UnlitTransparentVertexColor" : "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void SetSelectEvent(Action action)
	{
		_touch.SetClickEvent(() => {
			if (_isEnable && action != null)
				action();
		});
	}
}

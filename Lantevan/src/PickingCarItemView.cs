using UnityEngine;
using System;

/// <summary>
/// One car of a car-picking list: its picture, brand logo, tier, type and score. Selecting lights
/// its frame; a press that turns into a scroll is released through NotifyTouchUp.
/// </summary>
public class PickingCarItemView : UIContainerItem
{
	[SerializeField] private GameObject _assembly;
	[SerializeField] private TouchableObject _touch;
	[SerializeField] private Sprite _carImage;
	[SerializeField] private BrandLogoView _brandLogo;
	[SerializeField] private NativeTextSprite _tNumber;
	[SerializeField] private NativeTextSprite _carType;
	[SerializeField] private NativeTextSprite _carScore;
	[SerializeField] private GameObject _selectedFrame;
	[SerializeField] private Vector2 _baseSize = new Vector2(200, 150);

	private Vector2 _assemblySize = Vector2.one;
	private bool _isInTraining;

	void Awake()
	{
		_selectedFrame.SetActive(false);
	}

	/// <summary>
	/// In a training (scrolling) list the item is drawn with the clip shaders.
	/// </summary>
	public bool isInTraining {
		set {
			_isInTraining = value;
			BroadcastMessage("ChangeShaderTo", value ? "Lantevan2D/TransColorZGreater" : "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// The scale of the card's content; the item's size follows it.
	/// </summary>
	public Vector2 assemblySize {
		set {
			_assemblySize = value;
			_assembly.transform.localScale = new Vector3(value.x, value.y, 1);
		}
	}

	public int carID {
		set {
			CarShotManager.LoadShotByCarID(value, region => {
				if (this == null)
					return;
				_carImage.SetImageRegion(region);
				if (_isInTraining)
					_carImage.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			});
		}
	}

	public int tNumber {
		set {
			_tNumber.text = "T" + value;
		}
	}

	public string carType {
		set {
			_carType.SetClipTextWithLimitWidth(value, 160);
		}
	}

	public int carScore {
		set {
			_carScore.text = value.ToString();
		}
	}

	public BrandLogoView brandLogo {
		get {
			return _brandLogo;
		}
	}

	public void SetSelectEvent(Action action)
	{
		_touch.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}

	public void MakeSelected()
	{
		_selectedFrame.SetActive(true);
	}

	public void MakeUnSelected()
	{
		_selectedFrame.SetActive(false);
	}

	public void NotifyTouchUp(TouchWrapper w)
	{
		_touch.NotifyUp(w);
	}

	public override Vector2 size {
		get {
			return new Vector2(_baseSize.x * _assemblySize.x, _baseSize.y * _assemblySize.y);
		}
	}
}

/*
 * Drives one garage operation button with a label, an icon and a lock state. While it is locked,
 * pressing shows a help tip about the unlock condition and releasing hides the tip. The click
 * action given to SetClickEvent is also suppressed while locked. buttonEnabled switches the lock
 * flag, lock icon, label color and shaders together, and type chooses which tip text is shown.
 */
using UnityEngine;

public class GarageCarOperationItem : MonoBehaviour {
	[SerializeField]
	private Sprite _icon;
	[SerializeField]
	private NativeTextSprite _opName;
	[SerializeField]
	private CommonButtonWithMask _opButton;
	[SerializeField]
	private GameObject _lockIcon;
	
	public GarageOperationType type { get; set; }
	
	private bool _isButtonLocked = false;
	
	public string opName {
		set {
			_opName.text = value;
			// The label is refitted after every text change, so the fit always measures the new
			// string.
			_opName.GetComponent<TextScaleFit>().Fit();
		}
	}

	public TextureRegion opIcon {
		set {
			_icon.SetImageRegion(value);
		}
	}
	
	void Awake() {
		_opButton.delegateOnDown += () => {
			if (_isButtonLocked) {
				if (type == GarageOperationType.Enhance) {
					HelpTip.Show(_opButton.transform, StringConfig.GetString("EnhanceUnlockClickTips"), _opButton.transform.position);
				} else {
					var cityName = StringConfig.GetString("CityName1");
					// Every type other than Enhance shows the same tip, built from the
					// UnlockConditionList pattern with 2 and the CityName1 string.
					string tip = string.Format(StringConfig.GetString("UnlockConditionList"), 2, cityName);
					HelpTip.Show(_opButton.transform, tip, _opButton.transform.position);
				}
			}
			
		};
		
		_opButton.delegateOnUp += () => {
			if (_isButtonLocked) {
				HelpTip.Hide();
			}
		};
	}
	
	public void SetClickEvent(System.Action action) {
		_opButton.touchableObject.SetClickEvent(() => {
			// The lock is checked at click time, so changing buttonEnabled later also affects an
			// action registered earlier; a null action is ignored.
			if (!_isButtonLocked && action != null) {
				action();
			}
		});
	}
	
	public bool buttonEnabled {
		set {
			_isButtonLocked = !value;
			_lockIcon.SetActive(!value);
			
			if (value) {
				// BroadcastMessage reaches each component under this object that has
				// ChangeShaderTo, and DontRequireReceiver avoids an error when none does. The
				// button's Sprite9 and the icon are then also set directly.
				BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
				_opName.textMesh.Color = new Color(0.5803922f, 0.73333335f, 0.80784315f);
				_opButton.GetComponent<Sprite9>().ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
				_icon.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			}
			else {
				BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
				_opName.textMesh.Color = new Color(1, 1, 1);
				_opButton.GetComponent<Sprite9>().ChangeShaderTo("DragRacing/GreyScale");
				_icon.ChangeShaderTo("DragRacing/GreyScale");
			}
		}
	}
}

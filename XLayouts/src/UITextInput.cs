/*
 * Text field that opens a keyboard when clicked and, while active, copies the keyboard's text into
 * its own text every frame. Only one instance is focused at a time through a static field, and
 * activating one deactivates the previous one. When hideInput is true it uses AndroidKeyboard,
 * otherwise a TouchScreenKeyboard. Stored text passes through delegateOnTextFilte and shown text
 * through delegateOnDisplayTextFilte. An empty, inactive field shows defaultText.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;


// input box where the user types text
// relies on native keyboard implementation (since we don't have one in Unity)
[RequireComponent(typeof(TouchableObject))]
public class UITextInput : BaseMonoBehaviour {

	public event Action<bool> delegateStatus;
	public event Func<string, string> delegateOnTextFilte;
	public event Func<string, string> delegateOnDisplayTextFilte;
	public event Action delegateOnClickInputBox;
	public event Action<float> onKeyboardShow;
	public event Action onKeyboardHide;

	public string defaultText = string.Empty;
	private string _text = string.Empty;

	/// <summary>
	/// Shared by all instances; it names the field that currently owns the keyboard.
	/// </summary>
	private static UITextInput focusedTextInputInstance = null;
	public static UITextInput focusedInstance {
		get { return focusedTextInputInstance; }
	}

	private TouchScreenKeyboard _keyboard;
	[SerializeField]
	private TouchScreenKeyboardType _keyboardType;

	private bool _active = false;

	public NativeTextSprite textSprite;

	private void Awake()
	{
		this.touchableObject.SetDownEvent (()=>{
			return true;
		});
		this.touchableObject.SetClickEvent (() => {
			active = true;

			if(delegateOnClickInputBox != null) {
				delegateOnClickInputBox();
			}
		});
		// Starting inactive puts defaultText in place when the text is empty.
		this.active = false;
	}

	string FilterAscII(string value)
	{
		// Strips every character outside U+0000 to U+007F, so "héllo" becomes "hllo".
		return Regex.Replace(value, @"[^\u0000-\u007F]", string.Empty);
	}

	public string text {
		
		get { return _text; }
		
		set {
			if(delegateOnTextFilte != null) {
				// The filter runs before the null check, so a filter that returns null leaves the
				// field empty.
				value = delegateOnTextFilte(value);
			}
			if(value == null) { value = string.Empty;}
			_text = value;
			this.displayText = value;

			// Keeps the cursor within the text when it gets shorter.
			if(_cursoIndex > _text.Length) {
				_cursoIndex = _text.Length;
			}

			if(!this.active && value == string.Empty) {
				displayText = defaultText;
			}
		}
	}

	public string displayText {
		get {
			return textSprite.text;
		} set {
			if(delegateOnDisplayTextFilte != null) {
				value = delegateOnDisplayTextFilte(value);
			}
			textSprite.text = value;
		}
	}

	private void OpenKeyboard() {
		TouchScreenKeyboard.hideInput = hideInput;

		if (hideInput == false) {
			_keyboard = TouchScreenKeyboard.Open (text, _keyboardType, false, false);
		} else {
			AndroidKeyboard.Open (text);
			if(onKeyboardShow != null) {
				// Only the AndroidKeyboard path raises onKeyboardShow, passing that keyboard's
				// height.
				onKeyboardShow(keyboardHeight);
			}
		}
	}

	public float keyboardHeight {
		get {
			return AndroidKeyboard.height;
		}
	}

	/// <summary>
	/// Runs when the keyboard closes. onKeyboardHide is raised only on the AndroidKeyboard path,
	/// matching the show event.
	/// </summary>
	private void OnHideKeyboard() {
		this.active = false;

		if (hideInput) {
			if(onKeyboardHide != null) {
				onKeyboardHide();
			}
		}
	}

	public bool isKeyboardCanceled {
		get {
			return AndroidKeyboard.IsCanceled;
		}
	}

	public bool active {
		get { return _active; }
		set {
			_active = value;
			// delegateStatus fires on every assignment, even when the value does not change.
			if (delegateStatus != null) {
				delegateStatus(value);
			}
			if (value) {
				// inactivate the first instance of this class
				// to let the new focused instance be in charge
				// of the native keyboard
				if (focusedTextInputInstance != null && focusedInstance != this) {
					// Deactivating the old field clears the static field, which this instance then
					// takes over.
					focusedTextInputInstance.active = false;
				}
				focusedTextInputInstance = this;

				displayText = _text;
				// The cursor goes to the end of the text each time the field is activated.
				SetCursoTo (this.text.Length);
				OpenKeyboard();
			}
			else {
				if(_text == string.Empty) {
					displayText = defaultText;
				}
				if (focusedTextInputInstance == this) {
					focusedTextInputInstance = null;
				}
			}
		}
	}

	private int _cursoIndex;
	private void SetCursoTo(int position) {
		_cursoIndex = position;
	}

	public void MoveCursoLeft() {
		if (_cursoIndex > 0) {
			SetCursoTo (_cursoIndex - 1);
		}
	}

	public void MoveCursoRight() {
		if (_cursoIndex < text.Length) {
			SetCursoTo (_cursoIndex + 1);
		}
	}


	private void PlayInputSound() {
		if (audio != null) {
			audio.Play();
		}
	}


	public bool hideInput = false;

	private string keyboardText {
		get {
			if (hideInput) {
				return AndroidKeyboard.Text;
			} else {
				return _keyboard.text;
			}
		}
	}

	public bool isKeyboardActive {
		get {
			if (hideInput) {
				return AndroidKeyboard.IsVisible;
			} else {
				return _keyboard.active;
			}
		}
	}

	private bool isKeyboardInited {
		get {
			return AndroidKeyboard.IsInited;
		}
	}

	private void Update () {
		if(active) {
			if(textSprite == null) {
				return;
			}
			
			// Assigning through text runs the filter, so the stored value can differ from what the
			// keyboard holds.
			if(keyboardText != text) {
				text = keyboardText;
			}
			
			if(isKeyboardInited && !isKeyboardActive) {
				OnHideKeyboard();
			}
		} else if(focusedTextInputInstance == null && isKeyboardInited && (hideInput || _keyboard != null) && isKeyboardActive) {
			active = true;
		}
	}
}

using UnityEngine;

/// <summary>
/// The device keyboard a text box with hidden input uses (UITextInput.hideInput): opened without the engine's
/// input line, it reports its text, whether it is shown or was cancelled, and the height it covers. It goes
/// through the engine's TouchScreenKeyboard.
/// </summary>
public static class AndroidKeyboard
{
	private static TouchScreenKeyboard _keyboard;

	public static void Open (string text)
	{
		_keyboard = TouchScreenKeyboard.Open (text, TouchScreenKeyboardType.Default, false, false);
	}

	// Whether a keyboard was opened.
	public static bool IsInited {
		get { return _keyboard != null; }
	}

	public static bool IsVisible {
		get { return _keyboard != null && _keyboard.active; }
	}

	public static bool IsCanceled {
		get { return _keyboard != null && _keyboard.wasCanceled; }
	}

	public static string Text {
		get { return _keyboard != null ? _keyboard.text : string.Empty; }
	}

	public static float height {
		get { return TouchScreenKeyboard.area.height; }
	}
}

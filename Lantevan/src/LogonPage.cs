/*
 * Log-on page that finds its button and its email and password inputs as named children in Awake,
 * filters email input and limits what the email box displays, and goes back a scene when Escape is
 * released.
 */
using UnityEngine;

public class LogonPage : MonoBehaviour {
	private UITextInput emailBox;
	private UITextInput passwordBox;

	private Sprite logonBtn;

	void Awake() {
		logonBtn = transform.Find ("LogonButton").GetComponent<Sprite> ();
		logonBtn.touchableObject.SetClickEvent ( () => {
		});

		emailBox = transform.Find("EmailBox").GetComponent<UITextInput>();
		passwordBox = transform.Find("PasswordBox").GetComponent<UITextInput>();

		emailBox.delegateOnTextFilte += OnTextFilter;
		emailBox.delegateOnDisplayTextFilte += OnDisplayTextFilter;
	}

	void OnDestroy() {
		emailBox.delegateOnTextFilte -= OnTextFilter;
		emailBox.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
	}

	private string OnTextFilter(string str) {
		return StringFilterUtil.FilterString(str);
	}

	private string OnDisplayTextFilter(string str) {
		int DISPLAY_CHARACTER_NUM_LIMIT = 20;
		if (str.Length > DISPLAY_CHARACTER_NUM_LIMIT) {
			// Shows only the last 20 characters, e.g. a 25-character address displays characters 6
			// to 25.
			return str.Substring(str.Length - DISPLAY_CHARACTER_NUM_LIMIT, DISPLAY_CHARACTER_NUM_LIMIT);
		}
		return str;
	}

	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			SceneController.Back();
		}
	}
}

/*
 * Shows the club chat panel: a text input, a send button and a message list, all fed by the static
 * ClubController. Awake wires sending and subscribes to incoming messages and to the input's two
 * filter delegates, and OnDestroy removes the same handlers. Start fills the list with messages
 * already held by ClubController, and OnMessageReceived appends each later one. Show and Hide
 * slide the panel with iTween, whose oncomplete messages call OnShowEnd and OnHideComplete by name
 * on this GameObject.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubChatPanelView : MonoBehaviour
{
	#region Public properties

	#endregion

	#region Private properties

	[SerializeField]
	private UITextInput inputText;
	[SerializeField]
	private Sprite sendBtn;
	[SerializeField]
	private ClubChatMessagePanelView clubUIBgAdaptation;

	[SerializeField]
	private NativeTextSprite inputLabel;
	[SerializeField]
	private UITextInput messageText;
	#endregion

	#region MonoBehaviour

	// Use this for initialization
	private void Awake()
	{
		// Sending clears the input and deactivates it, so the next display filter pass dims the
		// label and greys the button.
		sendBtn.touchableObject.SetClickEvent(delegate
		                                      {
			ClubController.SendChat(inputText.text);
			inputText.text = string.Empty;
			inputText.active = false;
		});

		// The event is static, so OnDestroy must unsubscribe or the controller keeps calling into
		// a destroyed view.
		ClubController.delegateOnMessageReceived += OnMessageReceived;

		inputText.delegateOnTextFilte += OnTextFilter;
		inputText.delegateOnDisplayTextFilte += OnDisplayTextFilter;
		
		messageText.defaultText = StringConfig.GetString("DesInputYourMessage");
	}

	// Use this for initialization
	private void Start()
	{
		clubUIBgAdaptation.UIBackgroundFitForList();

		// Only the backlog is added here; anything arriving later goes through OnMessageReceived.
		ClubController.ChatMessageList.Foreach(delegate(ChatMessage item)
		                                       {
			clubUIBgAdaptation.AddChatMessageItem(item);
		});
	}

	private void OnDestroy()
	{
		ClubController.delegateOnMessageReceived -= OnMessageReceived;

		inputText.delegateOnTextFilte -= OnTextFilter;
		inputText.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
	}

	/// <summary>
	/// Raises the text filter event.
	/// </summary>
	/// <returns>The text filter.</returns>
	/// <param name="s">S.</param>
	private string OnTextFilter(string s)
	{
		// For example, a 300-character entry is cut to its first 256 characters.
		if (s.Length > 256)
		{
			s = s.Substring(0, 256);
		}

		return s;
	}

	/// <summary>
	/// Raises the display text filter event.
	/// </summary>
	/// <returns>The display text filter.</returns>
	/// <param name="s">S.</param>
	private string OnDisplayTextFilter(string s)
	{
		// Button and label state are read from inputText.text, not from s, so they follow the
		// stored text.
		if (inputText.text.Length == 0 && inputText.active == false)
		{
			inputLabel.textMesh.alpha = 0.3f;
		}
		else
		{
			inputLabel.textMesh.alpha = 1f;
		}

		if (inputText.text.Length == 0)
		{
			sendBtn.ChangeShaderTo("DragRacing/GreyScale");
			sendBtn.touchableObject.enabled = false;
		}
		else
		{
			sendBtn.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			sendBtn.touchableObject.enabled = true;
		}
		
		// if the text is wider than the label, drop leading characters until it fits.
		float maxWidth = 400f;

		float scale = inputText.textSprite.transform.localScale.x;
		inputText.textSprite.text = s;
		
		int i = 0;
		
		// Leading characters are dropped one at a time until the scaled width is at most 400, so
		// the end of the text stays visible; at scale 0.5 the tail may measure up to 800 units.
		while (inputText.textSprite.CalculateWidth(i, s.Length - i, 0) * scale > maxWidth)
		{
			i++;
		}
		
		return s.Substring(i, s.Length - i);
	}

	/// <summary>
	/// Raises the message received event.
	/// </summary>
	/// <param name="chatMessage">Chat message.</param>
	private void OnMessageReceived(ChatMessage chatMessage)
	{
		clubUIBgAdaptation.AddChatMessageItem(chatMessage);
	}

	#endregion

	
	
	#region Public methods
	public void Show()
	{
		gameObject.SetActive(true);
		// The panel stays active while it slides to local x 152 over 0.5 s; OnShowEnd runs when it
		// arrives.
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(152, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete","OnShowEnd"));
	}
	
	
	private void OnShowEnd()
	{
		UpdateChildrensTouchClipBounds();
		// Progress 1 moves the message list to its end.
		clubUIBgAdaptation.clubChatMessageList.list.progress = 1;
	}
	
	public void ToProgressEnd()
	{
		clubUIBgAdaptation.clubChatMessageList.list.progress = 1;
	}
	
	public void Hide()
	{
		// Deactivation waits for OnHideComplete, so the 0.25 s slide to x 750 stays visible.
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(750f, 0f, 0f), "time", 0.25f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete","OnHideComplete"));
	}
	
	private void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
	
	public void UpdateChildrensTouchClipBounds()
	{
		clubUIBgAdaptation.clubChatMessageList.container.UpdateChildrensTouchClipBounds();
		// DontRequireReceiver lets children without a ChangeShaderTo method be skipped without an
		// error.
		clubUIBgAdaptation.clubChatMessageList.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);//shader
	}
	#endregion
}

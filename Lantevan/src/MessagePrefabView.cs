/*
 * Lays out one message row whose height is 25 units per text line, and shows a background
 * stretched to that height while the row is pressed. Setting message records the height and moves
 * the icon and text. The down handler reads that height, so the row should receive its message
 * before it is touched. NotifyTouchUp passes a release to this row's touch object only while the
 * row is pressed.
 */
using UnityEngine;
using System;

public class MessagePrefabView : BaseMonoBehaviour
{
    private Sprite _bg;
    private Sprite _icon;
    private NativeTextSprite _message;
    private float _textLineHeight = 25f;
    private float _height;
    private float _messagePrefabRectWidth = 465f;

    private float _iconOriginX = -206f;
    private float _iconOriginY = 0;
    private float _messageOriginX = -185f;
    private float _messageOriginY = 8f;

    private bool _isDown = false;

    void Awake()
    {
        _bg = transform.Find("BG").GetComponent<Sprite>();
        _icon = transform.Find("Icon").GetComponent<Sprite>();
        _message = transform.Find("Message").GetComponent<NativeTextSprite>();

        touchableObject.SetDownEvent(() =>
        {
            // Because the line height is 25, _height/25 is the line count. A three-line message
            // scales the background 3 times vertically.
            _bg.transform.localScale = new Vector3(1,_height/25f,1);
            _bg.gameObject.SetActive(true);
            _isDown = true;
        });

        touchableObject.SetUpEvent(() =>
        {
            _bg.gameObject.SetActive(false);
            _isDown = false;
        });
    }

    public string message
    {
        set 
        {
            _message.text = value;
			// Lines are counted by '\n' only. Text with no newline counts as one line and gives a
			// height of 25.
			var parts = value.Split ('\n');
			_height = _textLineHeight * parts.Length;
            Layout();
        }
    }

    public float height
    {
        get { return _height; }
    }

    void Layout()
    {
        // The row rectangle keeps a fixed width of 465, and its height follows the line count.
        GetComponent<Rectangle>().Size = new Vector2(_messagePrefabRectWidth, height);

        // The icon and text move up by half of the height beyond one line. Three lines give (75 -
        // 25) / 2 = 25.
        _icon.transform.localPosition = new Vector3(_iconOriginX, _iconOriginY + (height - _textLineHeight) / 2f, -1);
        _message.transform.localPosition = new Vector3(_messageOriginX, _messageOriginY + (height - _textLineHeight) / 2f, -1);
    }

    public void NotifyTouchUp(TouchWrapper w)
    {
        // A release is passed on only if this row saw the touch-down.
        if (_isDown)
        {
            touchableObject.NotifyUp(w);
        }
    }

    public void SetClickedEvent(Action action)
    {
        touchableObject.SetClickEvent(action);
    }

    public void DestroySelf()
    {
        DestroyImmediate(gameObject);
    }
}

/*
 * Shows a tutorial speech bubble that types out a message and reports when the player is done with
 * it. Load instantiates the prefab. Setup must run next: it sizes the background around the
 * wrapped text, places the arrow and stores the full text. Show then animates the bubble in and
 * starts the typing coroutine. A click on the mask either skips to the full text or, once typing
 * is over, fires the end callback; with autoEnd the callback also fires two seconds after typing
 * ends, and _endEventTriggerd limits it to one call per Show.
 */
using System;
using System.Collections;
using UnityEngine;

public class CommonChatDialogView : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.GameObject _dialog;
    [SerializeField]
    private Sprite9 _bg;
    [SerializeField]
    private Sprite _arrow;
    [SerializeField]
    private NativeTextSprite _message;
    [SerializeField]
    private TouchableObject _mask;

    [SerializeField]
    private float _arrowOffset = 6f;
    [SerializeField]
    private float _textOffsetX = 50f; // メッセージのテキストのx位置を調整する値

    /// <summary>
    /// True while PrintText is revealing characters; the mask click reads it to choose between
    /// skipping ahead and finishing.
    /// </summary>
    private bool _isTyping = false;
    private string _text;
    private bool _autoEnd = false;
    private bool _endEventTriggerd;

    [SerializeField]
    private Vector2 _bgExternalSize = new Vector2(60, 10);    // 外枠のスケーリング
    private Vector2 _bgOriginalSize
    {
        get
        {
            return _bg.meshWrapper.OrginalSize;
        }
    }
    private Action _eventOnEnd;

    private void Awake()
    {
        _mask.SetDownEvent(() =>
        {
            return true;
        });
        _mask.SetClickEvent(() =>
        {

            // Stopping all coroutines ends PrintText before it reaches its own AutoEndEvent call,
            // so AutoEndEvent is started here instead.
            if (_isTyping)
            {
                StopAllCoroutines();
                _message.text = _text;
                _isTyping = false;
                StartCoroutine(AutoEndEvent());
            }
            else
            {
                StopCoroutine(AutoEndEvent());
                if (_eventOnEnd != null && !_endEventTriggerd)
                {
                    _endEventTriggerd = true;
                    _eventOnEnd();
                }
            }
        });

    }

    /// <summary>
    /// The arrow side comes from the sign of dialogPosition.x, replacing any direction already in
    /// setting: a bubble right of centre points its arrow right and moves 60 units left, otherwise
    /// it points left and moves 60 units right.
    /// </summary>
    public void Setup(TutorialPersonDialogSetting setting)
    {
        transform.position = new Vector3(0, 0, setting.z);
        if (setting.dialogPosition.x > 0)
        {
            setting.direction = TutorialArrowDirection.Right;
            setting.dialogPosition += new Vector2(-60, 0);
        }
        else
        {
            setting.direction = TutorialArrowDirection.Left;
            setting.dialogPosition += new Vector2(60, 0);
        }


        float deltaY = 0;

        // isTop shifts the bubble up by UIFit.FitDeltaY and isBottom shifts it down; isTop wins if
        // both are set.
        if (setting.isTop)
            deltaY = UIFit.FitDeltaY;
        else if (setting.isBottom)
            deltaY = -UIFit.FitDeltaY;


        _dialog.transform.localPosition = new Vector3(setting.dialogPosition.x, setting.dialogPosition.y + deltaY, 0f);
        _message.SetTextWithLimitWidth(setting.message, setting.limitedMessageWidth / 0.7f);
        _text = _message.text;

        // Each line is taken as 30 units high, so a text height of 60 counts as two lines.
        float lines = _message.textMesh.LocalSize.y / 30f;     // 文章の列数を数える

        // A single line shrinks the width to fit the text: a text width of 200 gives 200 * 0.7 +
        // 10 = 150, and any result under 100 is raised to 100.
        if (lines < 2)
        {
            setting.limitedMessageWidth = _message.textMesh.LocalSize.x * 0.7f + 10;
        }
        if (setting.limitedMessageWidth < 100)  // 幅が100未満の場合、固定サイズにする。
        {
            setting.limitedMessageWidth = 100;
        }

        var bgX = setting.limitedMessageWidth + _bgExternalSize.x;
        var bgY = _message.textMesh.LocalSize.y + _bgExternalSize.y;
        if (bgY < 60)
        {
            bgY = 60;
        }

        // Each axis is the target size divided by the mesh's original size, so a bgX of 210 with
        // an original width of 70 stretches the background three times.
        _bg.meshWrapper.ScaleFactor = new Vector2(bgX / _bgOriginalSize.x, bgY / _bgOriginalSize.y);


        // 矢印の位置に合わせて初期化
        switch (setting.direction)
        {
            // Each case turns the arrow toward its side and puts the background centre half its
            // size plus _arrowOffset away from the arrow; arrowPositionPercent slides the bubble
            // along that edge, with 0.5 centring it, and z 1 keeps it behind.
            case TutorialArrowDirection.Down:
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
                _bg.transform.localPosition = _arrow.transform.localPosition +
                    new Vector3(bgX * (0.5f - setting.arrowPositionPercent), bgY / 2f + _arrowOffset, 1);
                break;
            case TutorialArrowDirection.Up:
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
                _bg.transform.localPosition = _arrow.transform.localPosition +
                    new Vector3(bgX * (0.5f - setting.arrowPositionPercent), -1 * (bgY / 2f + _arrowOffset), 1);
                break;
            case TutorialArrowDirection.Left:
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                _bg.transform.localPosition = _arrow.transform.localPosition +
                    new Vector3(bgX / 2f + _arrowOffset, bgY * (setting.arrowPositionPercent - 0.5f), 1);
                break;
            case TutorialArrowDirection.Right:
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
                _bg.transform.localPosition = _arrow.transform.localPosition +
                    new Vector3(-1 * (bgX / 2f + _arrowOffset), bgY * (setting.arrowPositionPercent - 0.5f), 1);
                break;
        }
        // The text sits _textOffsetX in from the background's left edge, and z -2 draws it in
        // front.
        _message.transform.localPosition = _bg.transform.localPosition +
            new Vector3(-setting.limitedMessageWidth / 2f + _textOffsetX, (_message.textMesh.LocalSize.y - 30) * 0.7f / 2f + 8, -2);
    }

    /// <summary>
    /// Resets the one-shot guard, then fades in and grows the bubble from zero over 0.2 s, ignoring
    /// time scale.
    /// </summary>
    public void Show(Action onEnd, bool autoEnd = false)
    {
        _endEventTriggerd = false;
        _autoEnd = autoEnd;
        _eventOnEnd = onEnd;
        gameObject.SetActive(true);
        iTween.Stop(_dialog.gameObject);
        _dialog.transform.localScale = new Vector3(0f, 0f, 1f);
        StartCoroutine(
            AnimationUtils.RectMeshFadeIn(transform, 0.2f, 0, 1f, 0));

        iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo, "ignoretimescale", true));

        StartCoroutine(PrintText());

    }
    /// <summary>
    /// While the bubble is enabled, a no-op back handler at priority 10 swallows back presses;
    /// OnDisable pops it.
    /// </summary>
    private void OnEnable()
    {
        BackController.PushBackEvent(() =>
        {
            //何もしない
        }, 10);
    }
    private void OnDisable()
    {
        BackController.Pop(10);
    }

    /// <summary>
    /// After a 0.3 s pause the text grows one character at a time, starting at two characters.
    /// Spaces and newlines appear without a pause, and once _isTyping is cleared the rest appears
    /// with no waits.
    /// </summary>
    private IEnumerator PrintText()
    {

        _message.text = string.Empty;
        _isTyping = true;
        yield return new WaitForSeconds(0.3f);

        for (int i = 1; i < _text.Length; i++)
        {

            _message.text = _text.Substring(0, i + 1);
            if (_isTyping && !_message.text.EndsWith(" ") && !_message.text.EndsWith("\n"))
            {
                yield return new WaitForSeconds(0.02f);
                if (i % 3 == 0)
                    AudioController.Play("typing");
            }
        }
        _isTyping = false;
        StartCoroutine(AutoEndEvent());
    }
    /// <summary>
    /// Does nothing unless Show was given autoEnd; otherwise it fires the end callback after 2 s
    /// unless a click fired it first.
    /// </summary>
    private IEnumerator AutoEndEvent()
    {
        if (_autoEnd)
        {
            yield return new WaitForSeconds(2f);
            if (_eventOnEnd != null && !_endEventTriggerd)
            {
                _endEventTriggerd = true;
                _eventOnEnd();
            }

        }
    }

    public void Hide()
    {
        iTween.Stop(_dialog.gameObject);
        // A coroutine can't be started on an inactive object, so the fade-out only runs while the
        // bubble is active.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(
                AnimationUtils.RectMeshFadeOut(transform, 0.5f, 1, 0, 0));
        }
    }

    /// <summary>
    /// 自分をロードします。
    /// </summary>
    /// <returns></returns>
    public static CommonChatDialogView Load()
    {
        var wrapper = UnityEngine.Object.Instantiate(UIPrefabManager.Load("CommonDialogs/CommonChatDialog", false, false)) as UnityEngine.GameObject;
        return wrapper.GetComponent<CommonChatDialogView>();
    }

}

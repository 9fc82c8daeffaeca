/*
 * Shows the tutorial dialogue box as a single shared view. The box types a line of text one
 * character at a time next to the current speaker's avatar. Load or LoadCoroutine creates the one
 * shared instance. Callers then set avatarID and isLeft before calling Show. Show fills in the
 * text and starts TextTypingCoroutine, which can play an avatar entrance first. A tap during
 * typing reveals the whole line, and a tap after that runs the click callback, which is how the
 * list overload moves through its lines.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class TutorialChatView : MonoBehaviour
{
    [SerializeField]
    private GameObject _dadAvatar;

    [SerializeField]
    private GameObject _myAvatar;

    [SerializeField]
    private GameObject _girlAvatar;

    [SerializeField]
    private GameObject _avatarWrapper;

    [SerializeField]
    private GameObject _avatarBar;

    [SerializeField]
    private Sprite _avatar;

    [SerializeField]
    private TouchableObject _touchPlace;

    [SerializeField]
    private NativeTextSprite _textContent;

    [SerializeField]
    private GameObject _bottomWrapper;

    [SerializeField]
    private RGBARectangle _mask;

    [SerializeField]
    private GameObject _bottomBlackBar;

    [SerializeField]
    private GameObject _particles;

    [SerializeField]
    private GameObject _arrow;

    /// <summary>
    /// Holds the full wrapped line that the typing loop reveals, as read back from _textContent
    /// after wrapping.
    /// </summary>
    private string _text;
    private bool _isTyping;
    private bool _isSelf;
    /// <summary>
    /// Set while an NPC avatar image is loading so that TextTypingCoroutine waits before animating
    /// the avatar bar.
    /// </summary>
    private bool _loadingImage = false;

    public bool needParticle
    {
        set
        {
            _particles.SetActive(value);
            _bottomBlackBar.SetActive(!value);
        }
    }

    public float maskAlpha
    {
        set
        {
            _mask.meshWrapper.Color = new Color(0, 0, 0, value);
        }
    }

    public bool isArrowVisiable
    {
        set
        {
            _arrow.SetActive(value);
        }
    }

    public bool isTouchable
    {
        set
        {
            _touchPlace.isTouchAble = value;
        }
    }

    private bool _isLeft = true;
    /// <summary>
    /// Mirrors the layout for a speaker on the right. A negative x scale flips the avatar wrapper,
    /// and the arrow, text and black bar move by fixed offsets; for example, the text x goes from
    /// -259 to -414.
    /// </summary>
    public bool isLeft
    {
        get
        {
            return _isLeft;
        }

        set
        {
            _isLeft = value;

            if (_isLeft)
            {
                _avatarWrapper.transform.localScale = new Vector3(1, 1, 1);
                _arrow.transform.localPosition = new Vector3 (386, 42, -2);
                _textContent.transform.localPosition = new Vector3 (-259, 37, -3);
                _bottomBlackBar.transform.localPosition = new Vector3(0, 55, -1);
            }
            else
            {
                _avatarWrapper.transform.localScale = new Vector3(-1, 1, 1);
                _arrow.transform.localPosition = new Vector3 (224, 42, -2);
                _textContent.transform.localPosition = new Vector3 (-414, 37, -3);
                _bottomBlackBar.transform.localPosition = new Vector3(-146, 55, -1);
            }
        }
    }

    private int _avatarId = 27;
    /// <summary>
    /// Set by avatarID when the speaker changes, and cleared after the entrance plays or when
    /// consecutive lines come from one list.
    /// </summary>
    private bool _needAnimation = true;

    private TutorialAvatarType _avatarType = TutorialAvatarType.Girl;

    public void Show(string text, Action clickEvent = null)
    {
        _bottomWrapper.SetActive(true);
        
        // The text is passed through StringConfig before display and then wrapped to a width of
        // 760, so _text holds the wrapped form.
        text = StringConfig.GetString(text);
        _textContent.SetTextWithLimitWidth(text,760);
        _text = _textContent.text;
        _onClick = clickEvent;
        gameObject.SetActive (true);
        // With no entrance animation pending, the arrow shows at once; otherwise it appears when
        // typing finishes.
        _arrow.SetActive(!_needAnimation);

        StartCoroutine (TextTypingCoroutine ());
    }

    /// <summary>
    /// Shows lines in order, and each tap advances to the next line. This removes entries from the
    /// caller's list. For example, with ["a","b"], "a" is shown, and its tap removes it and
    /// recurses on ["b"]. The last line gets endEvent, so endEvent runs only after the final line
    /// is tapped. Later lines skip the avatar entrance.
    /// </summary>
    public void Show(List<string> textArray, Action endEvent = null)
    {
        _bottomWrapper.SetActive(true);

        // Content which to be speak
        if (textArray.Count > 1)
        {

            Show(textArray[0], () =>
            {
                textArray.RemoveAt(0);
                _needAnimation = false;

                Show(textArray, endEvent);
            }
            );
        }
        else if (textArray.Count == 1)
        {
            Show(textArray[0], endEvent);
        }
        else
        {
            UnityEngine.Debug.LogError("string length is 0!");     
        }
    }

    /// <summary>
    /// Picks the speaker. -1, 27 and 26 use prebuilt avatars, and any other value loads an NPC
    /// image asynchronously. Setting the same id as before turns off the entrance animation, so
    /// repeated lines from one speaker don't re-animate.
    /// </summary>
    public int avatarID
    {
        set
        {
            if (_avatarId == value)
            {
                _needAnimation = false;
            }
            else
            {
                _needAnimation = true;
            }

            // All avatar objects are hidden first so that only the chosen one stays active.
            _girlAvatar.SetActive(false);
            _dadAvatar.SetActive(false);
            _myAvatar.SetActive(false);
            _avatarBar.SetActive(false);

            if (value == -1)
            {       
                _avatarType = TutorialAvatarType.Me;
                _myAvatar.SetActive(true);
            }
            else if (value == 27)
            {
                _avatarType = TutorialAvatarType.Girl;
                _girlAvatar.SetActive(true);
            }
            else if (value == 26)
            {
                _avatarType = TutorialAvatarType.Uncle;
                _dadAvatar.SetActive(true);
            }
            else
            {
                _avatarType = TutorialAvatarType.NPC;
                _loadingImage = true;
                AvatarImagesManager.LoadDefaultAvatarAsync(value, (image) =>
                {
                    _loadingImage = false;
                    // The avatar bar stays hidden until the image arrives.
                    _avatarBar.SetActive(true);

                    if (_avatar != null)
                    {
                        _avatar.SetImageRegion(image);
                    }
                });              
            }

            _avatarId = value;
        }
    }

    public string avatarName
    {
        set
        {

        }
    }

    private event Action _onClick;

    void Awake ()
    {
        // The down handler returns true for every touch.
        _touchPlace.SetDownEvent(() =>
        {
            return true;
        });

        // The first tap while text is typing only completes the line. The click callback runs on a
        // tap after typing has ended.
        _touchPlace.SetClickEvent(() =>
        {
            if (_isTyping)
            {
                StopTyping ();
            }
            else if (_onClick != null)
            {
                _onClick ();
            }
        });
    }

    /// <summary>
    /// Runs the optional entrance first. For an NPC, it waits for the image and then fades the bar
    /// in while it shrinks from 3x to 1x. Otherwise, the avatar slides in from 200 units off its
    /// side. After the 0.5 s entrance, it reveals _text one character per step.
    /// </summary>
    private IEnumerator TextTypingCoroutine()
    {                
        _isTyping = true;
        _textContent.text = string.Empty;

        if (_needAnimation)
        {
            if (_avatarType == TutorialAvatarType.NPC)
            {
                while (_loadingImage)
                {
                    yield return 0;
                }

                StartCoroutine(AnimationUtils.RectMeshFadeIn(_avatarBar.transform, 0.5f, 0, 1, 0));

                _avatarBar.transform.localScale = new Vector3(3.0f, 3.0f, 1.0f);
                iTween.ScaleTo(_avatarBar, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
            }
            else
            {   
                _avatarWrapper.transform.localPosition = new Vector3(-200, 0, 0);
                if (_isLeft)
                {
                    _avatarWrapper.transform.localPosition = new Vector3(-200, 0, 0);
                }
                else
                {
                    _avatarWrapper.transform.localPosition = new Vector3(200, 0, 0);
                }

                iTween.MoveTo(_avatarWrapper, iTween.Hash("islocal", true, "x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
            }

            yield return new WaitForSeconds(0.5f);
            _needAnimation = false;
        }

        // Spaces add no delay, and the loop waits only while _isTyping is true. After StopTyping
        // clears the flag, the remaining characters are written without any pause.
        for (int i = 0; i < _text.Length; i++)       
        {
            _textContent.text = _text.Substring(0, i + 1);

            if (!_textContent.text.EndsWith(" ") && _isTyping)
            {
                yield return new WaitForSeconds (0.03f);

                // The sound plays on waited characters whose index is a multiple of 3. For "Hi
                // you", that means index 0 ('H') and index 3 ('y'); index 3 makes a sound because
                // it is not a space.
                if (i % 3 == 0)
                {
                    AudioController.Play("typing");
                }
            }
        }

        _isTyping = false;
        _arrow.SetActive(true);

    }

    private void OnEnable()
    {
        // Registers a back handler under 9 while the view is enabled. OnDisable pops the same key,
        // so the two must stay paired.
        BackController.PushBackEvent(() =>
        {
        }, 9);
    }
    private void OnDisable()
    {
        BackController.Pop(9);
    }

    // Stop typing function which to be triggered when player touch
    private void StopTyping()
    {

        // Sets the text to the full line and shows the arrow, as happens when typing ends
        // normally.
        StopCoroutine("TextTypingCoroutine");
        _textContent.text = _text;
        _isTyping = false;
        _arrow.SetActive(true);
    }

    /// <summary>
    /// Hides only the bottom text area. The view stays active, and Show turns the area back on.
    /// </summary>
    public void HideUI()
    {
        _bottomWrapper.SetActive(false);
    }

    // Hide chat box
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    #region Static private member
    static private TutorialChatView _chatView;
    #endregion

    #region Static public function
    // Load chat view gameobject from resources
    public static TutorialChatView Load()
    {
        // Creates the instance on the first call and reuses it afterwards. Because _avatarId
        // already starts at 27, setting 27 here turns off the entrance animation for the first
        // girl line.
        if (_chatView == null)
        {
            _chatView = ((GameObject)GameObject.Instantiate(UIPrefabManager.Load("Tutorial/TutorialChatView")))
                .GetComponent<TutorialChatView>();
            _chatView.transform.position = new Vector3(0, 0, -190);
            _chatView.avatarID = 27;
        }

        return _chatView;
    }

    // Load chat view gameobject from resources
    private static IEnumerator LoadAsync(Action<TutorialChatView> onDone)
    {
        if (_chatView == null)
        {
            // On the asynchronous path, onDone runs inside the prefab callback after the instance
            // is created. Unlike Load, this path does not set avatarID.
            yield return UIPrefabManager.LoadAsync("Tutorial/TutorialChatView", delegate(GameObject obj)
            {
                _chatView = ((GameObject)GameObject.Instantiate(obj)).GetComponent<TutorialChatView>();
                _chatView.transform.position = new Vector3(0, 0, -190);

                if (onDone != null)
                {
                    onDone(_chatView);
                }
            });
        }
        else if (onDone != null)
        {
            onDone(_chatView);
        }
    }

    public static Coroutine LoadCoroutine(Action<TutorialChatView> onDone)
    {
        // The coroutine runs through MainThreadRunner, so callers can wait on the returned
        // Coroutine without a MonoBehaviour of their own.
        return MainThreadRunner.RunCoroutine(LoadAsync(onDone));
    }
    #endregion
}

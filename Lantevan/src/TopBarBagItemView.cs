/*
 * Shows the bag's fill as "count/capacity" text and tints both the icon and that text gray, orange
 * or red by how full the bag is. It refreshes when enabled and whenever BagController raises its
 * static update event. Clicks go through to an action set by SetOpenEvent, unless canDoClickEvent
 * is false.
 */
using UnityEngine;
using System;

public class TopBarBagItemView : MonoBehaviour
{
    [SerializeField]
    TouchableObject _touch;
    
    [SerializeField]
    Sprite _icon;

    [SerializeField]
    NativeTextSprite _value;

    Color _colorGray = new Color(214f/255f, 214f/255f, 214f/255f);
    Color _colorOrange = new Color(1f, 0.64705884f, 0.26666668f);
    Color _colorRed = new Color(1f, 0.26666668f, 0.26666668f);
    
    private bool _canDoClickEvent = true;

    public bool canDoClickEvent
    {
        get { return _canDoClickEvent; }
        set { _canDoClickEvent = value; }
    }

    private void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the view also updates while inactive,
        // and the static event holds no handler for a destroyed view.
        BagController.onBagInfoUpdate += OnBagInfoUpdate;
    }

    private void OnDestroy()
    {
        BagController.onBagInfoUpdate -= OnBagInfoUpdate;
    }

    void OnEnable()
    {
        // Pulls the current values on enable, so the view is right even before any update event
        // fires.
        SetIconColor(BagController.totalCount, BagController.capacity);
    }

    void OnBagInfoUpdate()
    {
        SetIconColor(BagController.totalCount, BagController.capacity);
    }

    void SetIconColor(int count, int cap)
    {
        int __count = count;
        int __cap = cap;
        _value.text = __count + "/" + __cap;

        // A capacity of zero or less skips the division and shows gray.
        if (__cap <= 0)
        {
            _icon.meshWrapper.Color = _colorGray;
            _value.textMesh.Color = _colorGray;
        }
        else
        {
            // For example, 27/30 = 0.9 is red, 23/30 ≈ 0.77 is orange and 22/30 ≈ 0.73 is gray; a
            // count above capacity gives more than 1 and stays red.
            float __perc = (float)(__count * 1f / __cap);

            if (__perc >= 0.9f)
            {
                _icon.meshWrapper.Color = _colorRed;
                _value.textMesh.Color = _colorRed;
            }
            else if (__perc >= 0.75f)
            {
                _icon.meshWrapper.Color = _colorOrange;
                _value.textMesh.Color = _colorOrange;
            }
            else
            {
                _icon.meshWrapper.Color = _colorGray;
                _value.textMesh.Color = _colorGray;
            }
        }

        // Refits after the text changes, since its length varies with the digit count.
        _value.GetComponent<TextScaleFit>().Fit();
    }

    public void SetOpenEvent(Action action)
    {
        // canDoClickEvent is read at click time, so setting it after registration still takes
        // effect.
        _touch.SetClickEvent(() =>
        {
            if (action != null && canDoClickEvent)
            {
                action();
            }
        });
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
    
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Drives one attribute row of a car panel: a value label and a filled bar for the current value,
 * plus an arrow and a highlight bar that show a pending change. SetValue stores the current and
 * maximum values and fills the bar, with an animation when the object is active. SetTrending reads
 * those stored values to place the change segment after the fill for a gain, or inside the fill
 * for a loss. SetTrendingType decides whether gains show red or green, so it has to be called
 * before SetTrending.
 */
using UnityEngine;

public class CarAttributeItem : BaseMonoBehaviour
{
    public enum TrendingType
    {
        UpGreenDownRed,
        UpRedDownGreen
    }
    [SerializeField]
    private TextureRegion ImageUp;
    [SerializeField]
    public TextureRegion ImageDown;
    [SerializeField]
    private Sprite _front;
    [SerializeField]
    private NativeTextSprite _name;
    [SerializeField]
    private NativeTextSprite _value;
    [SerializeField]
    private Sprite _arrow;
    [SerializeField]
    private Sprite _trending;

    private int _curValue;
    private int _maxValue;

    [SerializeField]
    private TextureRegion TextureValueBar_Green;

    [SerializeField]
    private TextureRegion TextureValueBar_Red;

    public TextureRegion frontBar;

    /// <summary>
    /// By default gains are red and losses are green; SetTrendingType switches this.
    /// </summary>
    private TrendingType _type = TrendingType.UpRedDownGreen;

    [SerializeField]
    private Sprite _icon;

    [SerializeField]
    private TextureRegion[] TextureIcons;

    /// <summary>
    /// The enum value is cast to int and used directly as an index into TextureIcons, so the icon
    /// array must follow the enum's order and cover every value.
    /// </summary>
    public MaterialUpgradeAttrChangeItemView.AttributeType attributeType
    {
        set
        {
            int index = (int) value;
            _icon.SetImageRegion(TextureIcons[index]);
        }
    }

    private void Awake()
    {

    }

    public void SetName(string name)
    {
        _name.text = name;
        _name.GetComponent<TextScaleFit>().Fit();
    }

    public void SetTrendingType(TrendingType trendingType)
    {
        _type = trendingType;
    }

    /// <summary>
    /// The bar width is value divided by max; for value 30 and max 120 the front bar shows a slice
    /// 0.25 wide from the left edge.
    /// </summary>
    public void SetValue(int value, int max,  bool needAni = true)
    {
        _curValue = value;
        _maxValue = max;

        // Stopping earlier coroutines keeps a count animation that is still running from
        // overwriting the new value.
        StopAllCoroutines();
        if (gameObject.activeInHierarchy && needAni) // 当物件是处于激活状态时才进行动画， 不然等激活状态时数值可能给得不对
        {
            StartCoroutine(AnimationUtils.NumberChangeAnimation(_value,
                                                                value,
                                                                0.6f,
                                                                temp =>
                                                                {
                                                                    _value.text = ((int)temp).ToString();
                                                                    // Each animation step updates both the label, which
                                                                    // shows the integer part of temp, and the bar fill.
                                                                    _front.meshWrapper.Part = new Rect(0, 0, (temp * 1f / max), 1f);
                                                                },
                                                                () =>
                                                                {
                                                                    // The completion callback sets the exact final
                                                                    // value, so truncation during the animation cannot
                                                                    // leave the label or bar slightly off.
                                                                    _value.text = value.ToString();
                                                                    _front.meshWrapper.Part = new Rect(0, 0, (value *1f / max), 1f);
                                                                }
                                    )
            );
        }
        else
        {
            _value.text = value.ToString();
            _front.meshWrapper.Part = new Rect(0, 0, (value * 1f / max), 1f);
        }
  
    }

    /// <summary>
    /// 这个主要是从界面调用时，可能会出现颜色列表中没有的颜色
    /// </summary>
    public Color valueColor
    {
        set { _value.textMesh.Color = value; }
    }

    /// <summary>
    /// Only minAdd decides the direction and the bar size; maxAdd only affects the label. It reads
    /// _curValue and _maxValue, so SetValue must have run first.
    /// </summary>
    public void SetTrending(int minAdd, int maxAdd)
    {
        int min = minAdd;
        int max = maxAdd;
        // A change of zero hides both the arrow and the highlight bar.
        if (min == 0 && max == 0)
        {
            _arrow.gameObject.SetActive(false);
            _trending.gameObject.SetActive(false);
            return;
        }

        _trending.gameObject.SetActive(true);
        _arrow.gameObject.SetActive(true);
        NativeTextSprite arrowText = _arrow.transform.Find("Value").GetComponent<NativeTextSprite>();
        // Any min that is not positive takes the downward branch, including zero when max is
        // nonzero.
        if (min > 0) //UpperTrending
        {
            _arrow.SetImageRegion(ImageUp);
            Color c = _type == TrendingType.UpRedDownGreen ? Color.red : Color.green;
            arrowText.textMesh.Color = c;
            if (c == Color.red)
            {
                _trending.SetImageRegion(TextureValueBar_Red);
            }
            else
            {
                _trending.SetImageRegion(TextureValueBar_Green);
            }
 
            _arrow.meshWrapper.Color = c;
            // A gain is drawn at five times its share of the maximum, at least 0.05 wide, starting
            // where the fill ends and trimmed to stop at 1; with max 100, current 95 and min 2,
            // the width 0.1 is trimmed to 0.05 at 0.95.
            float trending = min*5f / _maxValue;
            if (trending < 0.05f)
            {
                trending = 0.05f;
            }

            
            float preValue = _curValue *1f / _maxValue;
            if (preValue + trending > 1.0f)
            {
                trending = 1.0f - preValue;
            }
            _trending.meshWrapper.Part = new Rect(preValue, 0f, trending , 1f);
        }
        else //Down trending
        {
            _arrow.SetImageRegion(ImageDown);
            Color c = _type == TrendingType.UpRedDownGreen ? Color.green : Color.red;
            arrowText.textMesh.Color = c;
            if (c == Color.red)
            {
                _trending.SetImageRegion(TextureValueBar_Red);
            }
            else
            {
                _trending.SetImageRegion(TextureValueBar_Green);
            }
            _arrow.meshWrapper.Color = c;
            // A loss is drawn at three times its share of the maximum, at least 0.05 wide, ending
            // where the fill ends; if it is wider than the fill it becomes half the fill. With max
            // 100, current 10 and min -4, the width 0.12 becomes 0.05, starting at 0.05.
            float trending = -min*3f / _maxValue;
            if (trending < 0.05f)
            {
                trending = 0.05f;
            }

            float preValue = _curValue *1f / _maxValue;

            if (trending > preValue)
            {
                trending = preValue /2;
            }

            float trendingPos = preValue - trending;
            _trending.meshWrapper.Part = new Rect(trendingPos, 0f, trending, 1f);
        }

        // Equal bounds show one number, such as 4; different bounds show a range such as 2~5. Both
        // use absolute values.
        if (minAdd == maxAdd)
        {
            arrowText.text = Mathf.Abs(min).ToString();
        }
        else
        {
            arrowText.text = Mathf.Abs(min) + "~" + Mathf.Abs(max);
        }
    }
}

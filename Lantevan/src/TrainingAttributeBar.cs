/*
 * Shows one attribute as an icon, a name, a number and a partial-width bar, and animates changes
 * to it. SetValue sets the bar at once. StartChageValueTo reads the number currently shown and
 * runs three one-second iTween tweens on this GameObject: one counts the number, one resizes the
 * bar, and one flashes an up or down arrow. The tween callbacks are named by string, so
 * OnNumberValueTo, OnBarValueTo and the arrow methods must keep their names. arrowColor chooses
 * whether a rise shows green or red.
 */
using UnityEngine;

// 属性条，用于详细界面中，主要控制贴图的增减动画
public class TrainingAttributeBar : MonoBehaviour {
    public enum ArrowColor
    {
        UpGreenDownRed,
        UpRedDownGreen
    }

    // 上指箭头贴图
    public TextureRegion imageUpArrow;
    // 下指箭头贴图
    public TextureRegion imageDownArrow;

    // 属性条上的名字文本
    [SerializeField] private NativeTextSprite _attributeName;
    // 属性条上的值文本
    [SerializeField] private NativeTextSprite _attributeValue;
    // 属性条外框图
    [SerializeField] private Sprite _frontBar;
    // 箭头
    [SerializeField] private Sprite _arrow;
    /// <summary>
    /// Defaults to UpGreenDownRed, the first enum member, until arrowColor is set.
    /// </summary>
    private ArrowColor _arrowColor;

    // 属性条上的图标
    [SerializeField] private Sprite _icon;
    // 各属性的图标贴图
    [SerializeField] private TextureRegion[] TextureIcons;

    private void Awake()
    {
        // The arrow stays hidden until the first animated change.
        this._arrow.gameObject.SetActive(false);
    }

    // 设置属性类别对应的图标
    public MaterialUpgradeAttrChangeItemView.AttributeType attributeType
    {
        set
        {
            // The enum's integer value indexes TextureIcons, so the array order must follow the
            // enum.
            int index = (int)value;
            this._icon.SetImageRegion(this.TextureIcons[index]);
        }
    }

    // 设置属性条文字
    public string attributeName
    {
        set
        {
            this._attributeName.text = value.ToString();
            this._attributeName.GetComponent<TextScaleFit>().Fit();
        }
    }

    // 设置箭头颜色，箭头是两个方向只是区分颜色，用数值来判断
    public ArrowColor arrowColor
    {
        set
        {
            this._arrowColor = value;
        }
    }

    // 设置当前属性值并更新属性条
    public void SetValue(int currentValue, int maxValue)
    {
        this._attributeValue.text = currentValue.ToString();
        // The bar's drawn width is current over max; for example, 30 of 120 gives a width of 0.25.
        // maxValue must be nonzero.
        this._frontBar.meshWrapper.Part = new Rect(0f, 0f, (float)currentValue * 1f / (float)maxValue, 1f);
    }

    // 设置alpha，属性值，后面的外框，属性值的图标
    public float alpha
    {
        set
        {
            this._attributeName.textMesh.alpha = value;
            this._attributeValue.textMesh.alpha = value;
            // Fades the frame through the RectMesh on the bar's parent. The arrow is not included
            // in the fade.
            this._frontBar.transform.parent.GetComponent<RectMesh>().alpha = value;
            this._frontBar.meshWrapper.alpha = value;
            this._icon.meshWrapper.alpha = value;
        }
    }

    // 启动数值增减动画的方法
    public void StartChageValueTo(int toValue, int maxValue)
    {
        // 获得当前显示的数值
        float fromValue = int.Parse(this._attributeValue.text);
        // 如果没变化，直接返回
        if (fromValue == (float)toValue)
        {
            // The start value comes from the displayed text, so SetValue or an earlier tween must
            // have left an integer there. If the value is unchanged, no tween starts and the arrow
            // keeps its current state.
            return;
        }
        // 启动属性值自身的变动，从原始点到指定点
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
        {
            "from",
            fromValue,
            "to",
            toValue,
            "time",
            1,
            "easetype",
            iTween.EaseType.linear,
            "onupdate",
            "OnNumberValueTo"
            }));
        // 差值过小时稍微拉开起点
        if (Mathf.Abs((float)toValue - fromValue) < 0.1f)
        {
            fromValue -= Mathf.Sign((float)toValue - fromValue) * 0.1f;
            if (fromValue < 0f)
            {
                fromValue = 0f;
            }
        }
        //属性图改变动画
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
        {
            "from",
            fromValue / (float)maxValue,
            "to",
            (float)toValue * 1f / (float)maxValue,
            "time",
            1,
            "easetype",
            iTween.EaseType.linear,
            "onupdate",
            "OnBarValueTo"
            }));
        //指向箭头的改变
        this._arrow.gameObject.SetActive(true);
        // A higher target shows the up arrow and a lower one the down arrow. The colour pair swaps
        // with _arrowColor, so UpRedDownGreen suits attributes where lower is better.
        if ((float)toValue > fromValue)
        {
            //上方的箭头
            this._arrow.SetImageRegion(this.imageUpArrow);
            if (this._arrowColor == ArrowColor.UpGreenDownRed)
            {
                this._arrow.meshWrapper.Color = Color.green;
            }
            else
            {
                this._arrow.meshWrapper.Color = Color.red;
            }
        }
        else
        {
            //下方的箭头
            this._arrow.SetImageRegion(this.imageDownArrow);
            if (this._arrowColor == ArrowColor.UpGreenDownRed)
            {
                this._arrow.meshWrapper.Color = Color.red;
            }
            else
            {
                this._arrow.meshWrapper.Color = Color.green;
            }
        }
        //箭头闪烁动画
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
        {
            "from",
            0,
            "to",
            5,
            "time",
            1,
            "easetype",
            iTween.EaseType.linear,
            "onupdate",
            "OnArrowFlashUpdate",
            "oncomplete",
            "OnArrowFlashComplete"
        }));
    }

    // 绑定到上面方法的箭头运动动画
    private void OnArrowFlashUpdate(float value)
    {
        // Driven from 0 to 5 over one second, alpha is the absolute value of (v mod 2 minus 1). So
        // v = 0 gives 1, v = 1 gives 0 and v = 1.5 gives 0.5, about two and a half blinks.
        value %= 2f;
        // 透明度在0到1之间往返变化
        this._arrow.meshWrapper.alpha = Mathf.Abs(value - 1f);
    }

    private void OnArrowFlashComplete()
    {
        this._arrow.gameObject.SetActive(true);
    }

    // 箭头闪烁
    private void RoutineArrowFlash(bool isUp)
    {
        this._arrow.gameObject.SetActive(true);
    }

    // 取int值并且更新到当前属性值的显示
    private void OnNumberValueTo(float value)
    {
        // The cast truncates, so the count shows whole numbers between start and target.
        this._attributeValue.text = ((int)value).ToString();
    }

    // 属性条动画更新
    private void OnBarValueTo(float value)
    {
        // Receives the fraction from the bar tween directly as the drawn width.
        this._frontBar.meshWrapper.Part = new Rect(0f, 0f, value, 1f);
    }
}

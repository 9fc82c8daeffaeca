using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// One race tool on the props panel: icon, price, a check box, and greyed when it can't be chosen
/// or paid for.
/// </summary>
public class EliminationPropsItemView : MonoBehaviour
{
    private const string NormalShader = "Lantevan2D/UnlitTransparentVertexColor";
    private const string GreyShader = "DragRacing/GreyScale";

    [SerializeField]
    private Sprite _icon;
    [SerializeField]
    private AwardView _price;
    [SerializeField]
    private TouchableObject _checkBox;
    [SerializeField]
    private GameObject _check;
    [SerializeField]
    private NativeTextSprite _count;

    private bool _isSelected;

    public TextureRegion icon
    {
        set { _icon.SetImageRegion(value); }
    }

    public bool isSelected
    {
        get { return _isSelected; }
        set
        {
            _isSelected = value;
            _check.SetActive(value);
        }
    }

    public void SetCheckBoxEvent(Action action)
    {
        _checkBox.SetClickEvent(action);
    }

    public void SetPrice(PurchaseType purchaseType, int price)
    {
        _price.awardType = purchaseType == PurchaseType.Gold ? AwardType.Gold : AwardType.Dollor;
        _price.awardValue = price;
    }

    /// <summary>
    /// A disabled item takes no touch and is grey; an unaffordable one shows its price grey. A
    /// count above 0 is shown on the item.
    /// </summary>
    public void SetStatus(bool isEnable, bool isAffordable, int count)
    {
        _checkBox.isTouchAble = isEnable && isAffordable;
        gameObject.BroadcastMessage("ChangeShaderTo", isEnable ? NormalShader : GreyShader, SendMessageOptions.DontRequireReceiver);
        if (isEnable)
        {
            _price.gameObject.BroadcastMessage("ChangeShaderTo", isAffordable ? NormalShader : GreyShader, SendMessageOptions.DontRequireReceiver);
        }
        _count.gameObject.SetActive(count > 0);
        _count.text = count.ToString();
    }
}

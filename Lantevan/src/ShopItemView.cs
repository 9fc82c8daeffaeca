using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// One gold or dollar pack in the shop grid: its picture, the amount it gives, the extra bonus
/// (first-pay or promotion), the price and a Hot, Discount or Only-once tag.
/// </summary>
public class ShopItemView : BaseMonoBehaviour
{
	/// <summary>
	/// The values index the tag textures; None hides the tag.
	/// </summary>
	public enum TagStatus
	{
		None,
		Hot,
		Discount,
		OnlyOnce,
	}

	[SerializeField] private Sprite _image;
	[SerializeField] private CurrencyIconView _currencyIcon;
	[SerializeField] private NativeTextSprite _valueGain;
	[SerializeField] private GameObject _bonusBar;
	[SerializeField] private NativeTextSprite _bonus;
	[SerializeField] private NativeTextSprite _price;
	[SerializeField] private Sprite _tag;
	[SerializeField] private TextureRegion[] _tagTextures = new TextureRegion[4];
	[SerializeField] private Sprite _down;

	private TagStatus _tagStatus = TagStatus.None;

	void Awake()
	{
		_down.gameObject.SetActive(false);
	}

	public TouchableObject TouchableObject
	{
		get { return touchableObject; }
	}

	public TextureRegion ImageRegion
	{
		set { _image.SetImageRegion(value); }
	}

	public PurchaseType ShoppingType
	{
		set { _currencyIcon.purchaseType = value; }
	}

	/// <summary>
	/// The amount the pack always gives, shown without decimals.
	/// </summary>
	public double BaseValueGain
	{
		set
		{
			_valueGain.text = ((long)value).ToString();
			_valueGain.GetComponent<TextScaleFit>().Fit();
		}
	}

	/// <summary>
	/// The extra amount as the shop formats it ("10.000"); zero or less hides the bonus.
	/// </summary>
	public string ValueGain
	{
		set
		{
			double bonus;
			double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out bonus);
			_bonusBar.SetActive(bonus > 0);
			_bonus.text = "+" + (long)bonus;
		}
	}

	public float Price
	{
		set { _price.text = "$" + value.ToString("F2", System.Globalization.CultureInfo.InvariantCulture); }
	}

	public TagStatus tagStatus
	{
		get { return _tagStatus; }
		set
		{
			_tagStatus = value;
			_tag.gameObject.SetActive(value != TagStatus.None);
			_tag.SetImageRegion(_tagTextures[(int)value]);
		}
	}

	public void Down()
	{
		_down.gameObject.SetActive(true);
	}

	public void Up()
	{
		_down.gameObject.SetActive(false);
	}
}

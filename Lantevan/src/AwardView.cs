/*
 * Shows one award as an icon plus a number, drawn in either a NativeTextSprite or a TextSprite as
 * chosen by isTextSprite. awardType picks the icon and, for native text, the gradient colours, and
 * awardValue formats and prefixes the number. The prefix depends on the type, so set the type
 * before the value. chestType and materialId refresh the icon only when the current type uses
 * them, so they can be set before or after the type.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class AwardView : BaseMonoBehaviour
{
	[SerializeField]
	private Sprite _icon;
	[SerializeField]
	private NativeTextSprite _value;

	public bool isTextSprite;
	[SerializeField]
	private TextSprite _valueTextSprite;

	public bool needGradient = true;
	public bool needPlus;
	public bool needTransformTextFormat;


	[SerializeField]
	private TextureRegion[] _imageBoxs = new TextureRegion[4];
	[SerializeField]
	private TextureRegion _imageDollor;
	[SerializeField]
	private TextureRegion _imageGold;
	[SerializeField]
	private TextureRegion _imagePoint;
	[SerializeField]
	private TextureRegion _imageBlackCoin;

	private AwardType _type;
	private int _awardValue;
	private ChestType _chestType;
	private long _materialId;

	public AwardType awardType
	{
		get
		{
			return _type;
		}
		set
		{
			// Types not handled below leave the icon region null and both colours white.
			TextureRegion region = null;
			Color colorFrom = Color.white;
			Color colorTo = Color.white;
			_type = value;
			switch (value)
			{
				case AwardType.Dollor:
					// A serialized image is used when assigned; without one the icon comes from
					// the common asset set.
					if (_imageDollor == null)
					{
						region = CommonAssetManager.LoadImage(R.UICommons_Regions.icon_dollor);
					}
					else
					{
						region = _imageDollor;
					}
					colorFrom = GameConstant.DollorColorGraduation[0];
					colorTo = GameConstant.DollorColorGraduation[1];
					break;
				case AwardType.Gold:
					if (_imageGold == null)
					{
						region = CommonAssetManager.LoadImage(R.UICommons_Regions.icon_gold);
					}
					else
					{
						region = _imageGold;
					}
					colorFrom = GameConstant.GoldColorGraduation[0];
					colorTo = GameConstant.GoldColorGraduation[1];
					break;
				case AwardType.Point:
					region = _imagePoint;
					colorFrom = GameConstant.PointColorGraduation[0];
					colorTo = GameConstant.PointColorGraduation[1];
					break;
				case AwardType.IllegalCoin:
					region = _imageBlackCoin;
					colorFrom = GameConstant.IllegalCoinColorGraduation[0];
					colorTo = GameConstant.IllegalCoinColorGraduation[1];
					break;
				case AwardType.Chest:
					// The chest image is indexed by the stored chest type, so every chest type
					// must fit within _imageBoxs.
					region = _imageBoxs[(int)_chestType];
					colorFrom = Color.white;
					colorTo = Color.white;
					break;
				case AwardType.CarComponent:
					region = MaterialsController.LoadImage(_materialId);
					colorFrom = Color.white;
					colorTo = Color.white;
					break;
			}
			icon.SetImageRegion(region);

			// Gradient colours apply only to the native text, and only when needGradient is set.
			if (!isTextSprite)
			{
				if (needGradient)
				{
					_value.textMesh.isColorGradual = true;
					_value.textMesh.gradientColorStart = colorFrom;
					_value.textMesh.gradientColorEnd = colorTo;
					_value.textMesh.ApplyGradient();
				}
			}
		}
	}

	public int awardValue
	{
		get
		{
			return _awardValue;
		}
		set
		{
			_awardValue = value;
			string plusString = "+";
			// Chests and car components are counted, so they get "x" instead of "+".
			if ((_type == AwardType.Chest) || (_type == AwardType.CarComponent))
			{
				plusString = "x";
			}

			if (!isTextSprite)
			{
				string numValue = value.ToString();
				if (needTransformTextFormat)
				{
					// Abbreviation keeps at most one decimal: 1,500,000 becomes "1.5M", 2,340
					// becomes "2.3K" and 999 stays "999". Negatives keep their sign, so -1,500
					// becomes "-1.5K".
					if (Mathf.Abs(value) >= 1000000)
					{
						numValue = ((float)value / (float)1000000).ToString("0.#") + "M";
					}
					else if (Mathf.Abs(value) >= 1000)
					{
						numValue = ((float)value / (float)1000).ToString("0.#") + "K";
					}
					else
					{
						numValue = value + string.Empty;
					}

				}
				// Chests and car components get their prefix even when needPlus is off, but only
				// for positive values, so 3 chests shows "x3" and 0 shows "0".
				if (needPlus || (_type == AwardType.Chest) || (_type == AwardType.CarComponent))
				{
					if (value > 0)
					{
						_value.text = plusString + numValue;
					}
					else
					{
						_value.text = numValue;
					}
				}
				else
				{
					_value.text = numValue;
				}
				if (_value.GetComponent<TextScaleFit>() != null)
				{
					_value.GetComponent<TextScaleFit>().Fit();
				}
			}
			else
			{
				// The TextSprite path has no K/M abbreviation and adds the prefix only with
				// needPlus, so a chest count there shows no "x" unless needPlus is set.
				if (value > 0 && needPlus)
				{
					_valueTextSprite.text = plusString + value;
				}
				else
				{
					_valueTextSprite.text = value.ToString();
				}
			}

		}
	}

	public ChestType chestType
	{
		get
		{
			return _chestType;
		}
		set
		{
			_chestType = value;
			if (_type == AwardType.Chest)
			{
				icon.SetImageRegion(_imageBoxs[(int)_chestType]);
			}
		}
	}

	public long materialId
	{
		get
		{
			return _materialId;
		}
		set
		{
			_materialId = value;
			if (_type == AwardType.CarComponent)
			{
				icon.SetImageRegion(MaterialsController.LoadImage(value));
			}
		}
	}

	public void SetImageSize(Vector2 size)
	{
		// Gives a uniform scale that fits the icon inside size: a 100×50 region in an 80×80 box
		// gives min(0.8, 1.6) = 0.8, which is 80×40. The icon must already have an image region.
		float ratio = Mathf.Min(size.x / icon.imageRegion.width, size.y / icon.imageRegion.height);
		icon.transform.localScale = new Vector3(ratio, ratio, 1f);
	}

	public NativeTextSprite textValue
	{
		get
		{
			return _value;
		}
	}

	public Sprite icon
	{
		get
		{
			return _icon;
		}
	}

	public TextSprite textValueTextSprite
	{
		get
		{
			return _valueTextSprite;
		}
	}
}

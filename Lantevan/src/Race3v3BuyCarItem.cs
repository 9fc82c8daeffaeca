/*
 * Fills one sale row, 460 by 260, with a car's tier, performance score, name, prices, countdown
 * and screenshot. The prices are written as text through write-only properties. The countdown
 * format is set once in Awake, and the countdown restarts each time the row is enabled.
 */
using UnityEngine;
using System;

public class Race3v3BuyCarItem : UIContainerItem
{
	[SerializeField]
	private CommonTimeView _timeView;
	[SerializeField]
	private NativeRichText _performanceText;
	[SerializeField]
	private NativeTextSprite _carName;
	[SerializeField]
	private NativeTextSprite _carT;

	[SerializeField]
	private TextSprite _originalPrice;
	[SerializeField]
	private TextSprite _discountPrice;

	[SerializeField]
	private Rect9Mesh _tierBar;

	[SerializeField]
	private Sprite _carImage;

	private int _carID;

	public void SetCarInfo(string carLogoName, string carName , int tier , int score)
	{
		// The tier is zero-based: tier 0 shows "T1" and also indexes GameConstant.ColorsForT
		// below.
		_carT.text = "T" + (tier + 1).ToString();
		_performanceText.text = StringConfig.GetString("3V3Performance") + ":<color=#fed24f>" + score.ToString() + "</color>";
		_performanceText.GetComponent<TextScaleFit>().Fit();
		_tierBar.Color = GameConstant.ColorsForT[tier];
		_carName.SetClipTextWithLimitWidth(carName, 300);
	}

	public void SetPrice(int oriPrice, float discount)
	{
		originalPrice = oriPrice;
		// The discount is a multiplier rounded up: 1000 at 0.85 gives 850, and 999 at 0.85 gives
		// 849.15, shown as 850. The original price is shown only when the discount is below 1.
		discountPrice = Mathf.CeilToInt(oriPrice * discount);
		_originalPrice.gameObject.SetActive(discount < 1f);
	}

	private int originalPrice
	{
		set
		{
			_originalPrice.text = value + string.Empty;
		}
	}

	private int discountPrice
	{
		set
		{
			_discountPrice.text = value + string.Empty;
			_discountPrice.GetComponent<TextScaleFit>().Fit();
		}
	}

	private void Awake()
	{
		_timeView.SetTimeFormat(_timeView.GetTimeFormat2, string.Empty);
	}

	private void OnEnable()
	{
		_timeView.ReStartTimeCount();
	}

	public void StartTimeCoroutine(System.TimeSpan time, System.Action onDone)
	{
		// Negative remaining times are clamped to zero before the countdown starts.
		if (time <= System.TimeSpan.Zero)
		{
			time = System.TimeSpan.Zero;
		}
		_timeView.StartTimeCount(time, onDone);
	}

	public override Vector2 size
	{
		get
		{
			return new Vector2(460, 260);
		}
	}

	public int carID
	{
		get
		{
			return _carID;
		}
		set
		{
			_carID = value;
			// Clears the previous image so the old car's shot is not shown until the load callback
			// runs.
			_carImage.SetImageRegionToNull();
			CarShotManager.LoadShotByCarID(_carID, delegate (TextureRegion tex)
			{
				if (tex != null)
				{
					_carImage.transform.localScale = new Vector3(1, 1, 1);
					_carImage.transform.localPosition = new Vector3(0, 0, -0.5f);
					_carImage.SetImageRegion(tex);
					_carImage.ChangeShaderTo("Lantevan2D/TransColorZGreater");
				}
				else
				{
					_carImage.SetImageRegionToNull();
				}
			});
		}
	}
}

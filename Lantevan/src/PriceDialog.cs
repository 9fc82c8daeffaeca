/*
 * Shows a modal price confirmation. Setup takes a PriceDialogSetting and fills the title,
 * description and OK/No callbacks. It lays out the dollar and gold prices, adds a struck original
 * price when the final price is lower, and toggles a VIP badge. The title and VIP views are built
 * from prefabs the first time they are read. OnShow pops the panel in over a fading black mask,
 * and OnHide stops the tween and deactivates the object.
 */
using UnityEngine;
using System;
using OnePF;

public class PriceDialog : IDialog
{
	[SerializeField]
	CommonButton _okButton;
	[SerializeField]
	CommonButton _noButton;
	[SerializeField]
	RGBARectangle _mask;
	[SerializeField]
	Sprite _dialog;
	DialogTitleView _dialogTitle;
	[SerializeField]
	GameObject PrefabDialogTitle; 
	[SerializeField]
	NativeTextSprite _description;
	[SerializeField]
	NativeTextSprite _dollar;
	[SerializeField]
	NativeTextSprite _gold;
	[SerializeField]
	Transform _dollarPos;
	[SerializeField]
	Transform _goldPos;

	[SerializeField]
	GameObject PrefabVIPView;
	VipView _vipView;
	[SerializeField]
	NativeTextSprite _originDollar;
	[SerializeField]
	NativeTextSprite _originGold;
	[SerializeField]
	GameObject _costBar;

	/// <summary>
	/// Built on first use from the prefab and parented to the dialog sprite at y 97, so every later
	/// Setup reuses the same title view.
	/// </summary>
	DialogTitleView dialogTitle
	{
		get
		{
			if (_dialogTitle == null)
			{
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3(0f, 97f, -1f);
			}
			return _dialogTitle;
		}
	}

	void Awake()
	{
		_mask.touchableObject.SetDownEvent(() => 
		{
			return true;
		});

		_okButton.label.text = StringConfig.GetString("LabelOK");
		_noButton.label.text = StringConfig.GetString("LabelNoThanks");
		_costBar.transform.Find("Title").GetComponent<NativeTextSprite>().text = StringConfig.GetString("LabelCost") + ":";
	}

	public void SetOkEvent(Action onOK)
	{
		// The callback runs, when given, before the dialog hides; a null callback still closes it.
		_okButton.touchableObject.SetClickEvent(() =>
		{
				if (onOK != null)
					onOK();
				Hide();
			}
		);
	}
	
	public void SetNoEvent(Action onNo)
	{
		_noButton.touchableObject.SetClickEvent(() =>
		{
				if (onNo != null)
					onNo();
				Hide();
			}
		);
	}

	public void Setup(PriceDialogSetting setting)
	{
		dialogTitle.SetTitle(setting.title, true);
		dialogTitle.scaleFit.limitWidth = 400;
		dialogTitle.scaleFit.defaultScale = 1;
		dialogTitle.scaleFit.Fit();
		SetOkEvent(setting.onOK);
		SetNoEvent(setting.onNo);
		_description.SetTextWithLimitWidth(setting.description, 450);
		SetPrice(setting.dollar, setting.gold, setting.finalDollar, setting.finalGold);
		// Reading vipView here instantiates the badge even for non-VIP settings; it is then just
		// deactivated.
		vipView.gameObject.SetActive(setting.isVIP);
		
		if (setting.isVIP)
		{
			vipView.isVip = true;
			vipView.level = setting.vipLevel;
		}

		// The cost bar sits further right when gold and dollar are not both positive, and further
		// still for VIP. For example, VIP with gold only lands at x 80, and non-VIP with both
		// prices at x 0.
		if (setting.isVIP)
		{
			if (setting.gold > 0 && setting.dollar > 0)
			{
				_costBar.transform.localPosition = new Vector3(30f, -35f, -1f);
			}
			else
			{
				_costBar.transform.localPosition = new Vector3(80f, -35f, -1f);
			}
		}
		else
		{
			if (setting.gold > 0 && setting.dollar > 0)
			{
				_costBar.transform.localPosition = new Vector3(0f, -35f, -1f);
			}
			else
			{
				_costBar.transform.localPosition = new Vector3(60f, -35f, -1f);
			}
		}

	}

	void SetPrice(int dollar, int gold, int finalDollar, int finalGold)
	{
		_dollarPos.gameObject.SetActive(dollar > 0);
		_goldPos.gameObject.SetActive(gold > 0);
		// Dollar keeps its slot at x -75; gold sits beside it at x 50, or takes the -75 slot when
		// there is no dollar price.
		if (dollar > 0)
		{
			_dollarPos.localPosition = new Vector3(-75, 0f, -1);
			_goldPos.localPosition = new Vector3(50f, 0f, -1);
		}
		else
		{
			_dollarPos.localPosition = new Vector3(-75, 0f, -1);
			_goldPos.localPosition = new Vector3(-75, 0f, -1);
		}
		_dollar.text = finalDollar.ToString();
		_gold.text = finalGold.ToString();

		// Ratio of final to base price; below 1 means discounted. For example, gold 100 with final
		// 80 gives 0.8 and shows the original 100. With a zero base, the float division gives NaN
		// or infinity, neither below 1, so no original shows.
		float d = finalDollar * 1f / dollar;
		float g = finalGold * 1f / gold;

		_originDollar.gameObject.SetActive(d < 1f);
		_originGold.gameObject.SetActive(g < 1f);
		_originDollar.text = dollar.ToString();
		_originGold.text = gold.ToString();

		// With an original price shown, the final price sits at y 0; otherwise it is raised to y
		// 9.5.
		if (d < 1f)
			_dollar.transform.localPosition = new Vector3(20, 0f, -1);
		else
			_dollar.transform.localPosition = new Vector3(20, 9.5f, -1);

		if (g < 1f)
			_gold.transform.localPosition = new Vector3(20, 0f, -1);
		else
			_gold.transform.localPosition = new Vector3(20, 9.5f, -1);
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0, 0, 1);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .2f, "easetype", iTween.EaseType.easeOutExpo));
		// iTween calls OnMaskUpdate by name with each interpolated alpha, so renaming that method
		// stops the fade.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}
	
	protected override void OnHide()
	{
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}
	
	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}

	VipView vipView
	{
		get
		{
			if (_vipView == null)
			{
				_vipView = (Instantiate(PrefabVIPView) as GameObject).GetComponent<VipView>();
				_vipView.transform.parent = _costBar.transform;
				_vipView.transform.localScale = new Vector3(1f, 1f, 1f);
				_vipView.transform.localPosition = new Vector3(-195f, 0f, -1f);
			}
			return _vipView;
		}
	}
}

public class PriceDialogSetting
{
	public Action onOK;
	public Action onNo;
	public string title = "DialogTitleInfo";
	public string description;
	public int dollar;
	public int gold;

	//折扣价格
	int _finalGold;
	int _finalDollar;
	/// <summary>
	/// Falls back to the base gold price while the discount is unset or not positive. For example,
	/// gold 50 with nothing set returns 50, so SetPrice sees a ratio of 1.
	/// </summary>
	public int finalGold
	{
		get
		{
			if (_finalGold <= 0)
				return gold;
			else
				return _finalGold;
		}
		set
		{
			_finalGold = value;
		}
	}
	public int finalDollar
	{
		get
		{
			if (_finalDollar <= 0)
				return dollar;
			else
				return _finalDollar;
		}
		set
		{
			_finalDollar = value;
		}
	}

	public bool isVIP;

	public int vipLevel;
}

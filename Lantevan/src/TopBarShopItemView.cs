/*
 * Top-bar shop area with a shop button and three currency displays, for dollars, gold and the
 * black coin, all built from one prefab. Each currency getter creates its display on first access,
 * parents it here at 90% scale and sets its currency type, so later reads return the same
 * instance.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using System;

public class TopBarShopItemView : MonoBehaviour
{
	[SerializeField]
	CommonButtonWithMask _shopBtn;
	[SerializeField]
	GameObject PrefabCurrency;
	
	TopBarCurrencyItemView _dollar;
	TopBarCurrencyItemView _gold;
	TopBarCurrencyItemView _blackCoin;
	
	void Awake()
	{
		// Reading the getters in Awake creates all three displays at the start and lays them out:
		// dollar at the top left, gold below it, and the black coin to the right of gold.
		dollar.transform.localPosition = new Vector3(-86.2f, 13.7f, -0.5f);
		gold.transform.localPosition = new Vector3(-86.2f, -12.8f, -0.5f);
		blackCoin.transform.localPosition = new Vector3(0.0f, -12.8f, -0.5f);
	}
	
	public void SetShopEvent(Action action)
	{
		_shopBtn.touchableObject.SetClickEvent(() => {
			if (action != null)
			{
				action();
			}
		});
	}
	
	public bool isShopBtnEnabled
	{
		set
		{
			_shopBtn.buttonEnabled = value;
		}
	}
	
	public TopBarCurrencyItemView dollar
	{
		get
		{
			if (_dollar == null)
			{
				_dollar = ((GameObject)Instantiate(PrefabCurrency)).GetComponent<TopBarCurrencyItemView>();
				// Assigning the parent keeps the world position, which is why Awake sets the local
				// positions afterwards.
				_dollar.transform.parent = transform;
				_dollar.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
				_dollar.currencyType = AwardType.Dollor;
			}

			return _dollar;
		}
	}
	
	public TopBarCurrencyItemView gold
	{
		get
		{
			if (_gold == null)
			{
				_gold = ((GameObject)Instantiate(PrefabCurrency)).GetComponent<TopBarCurrencyItemView>();
				_gold.transform.parent = transform;
				_gold.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
				_gold.currencyType = AwardType.Gold;
			}

			return _gold;
		}
	}
	
	public TopBarCurrencyItemView blackCoin
	{
		get
		{
			if (_blackCoin == null)
			{
				_blackCoin = ((GameObject)Instantiate(PrefabCurrency)).GetComponent<TopBarCurrencyItemView>();
				_blackCoin.transform.parent = transform;
				_blackCoin.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
				_blackCoin.currencyType = AwardType.IllegalCoin;
			}
		
			return _blackCoin;
		}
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

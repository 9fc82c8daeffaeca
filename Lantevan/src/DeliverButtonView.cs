/*
 * Drives a button's cost display. The purchase type picks the currency icon, and the cost is shown
 * as text. Update polls a delegate supplied by the caller each frame and rewrites the text only
 * when the polled cost differs from the last value set.
 */
using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

/// <summary> 这个类管理Button上的表现消费货币类型和价格,该界面下这个表现的控制放在了button上 </summary>
public  class DeliverButtonView : BaseMonoBehaviour
{
	public TextureRegion goldImage;
	public TextureRegion dollorImage;

	[SerializeField] private Sprite _costType;
	[SerializeField] private TextSprite _costValue;
	/// <summary>
	/// Keeps the last shown cost as a number so Update can compare it without parsing the text.
	/// </summary>
	private int _costValueInt;

	public PurchaseType purchaseType  {
		set {
			
			Color topColor = Color.white;
			Color bottomColor = Color.white;
			switch (value) {
			case PurchaseType.Gold:
				_costType.SetImageRegion (goldImage);
				topColor = GameConstant.GoldColorGraduation [0];
				bottomColor = GameConstant.GoldColorGraduation [1];
				break;
			case PurchaseType.Dollar:
				_costType.SetImageRegion (dollorImage);
				topColor = GameConstant.DollorColorGraduation [0];
				bottomColor = GameConstant.DollorColorGraduation [1];
				break;
			}
		}
	}

	public int costValue {
		set {
			_costValue.text = value.ToString ();
			_costValueInt = value;
		}
	}

	/// <summary> 因为消耗的钱是变化的，所以需要时时刷新,外面给一个UI每帧更新的方案，在update里比较数量，不相等就去刷新 </summary>
	public Func<int> onGetCurrentCost;

	void Update ()
	{
		if (onGetCurrentCost != null) {
			int cost = onGetCurrentCost ();
			if (cost != _costValueInt) {
				costValue = cost;
			}
		}
	}
}

/*
 * Builds a dialog that lists cars for sale. The title view is created on first use and placed
 * under the background. Car rows are made from a prefab and added through the base class's item
 * list. The buy button passes the currently focused item index to a handler the caller supplies.
 */
using UnityEngine;

public class Race3v3BuyCarDialog : PushDialog
{
	[SerializeField]
	private GameObject _PrefabCarItem;

	[SerializeField]
	private TouchableObject _buyButton;

	private DialogTitleView _dialogTitle;

	[SerializeField]
	private GameObject _bg;
	private DialogTitleView dialogTitle
	{
		get
		{
			// The view is created once and cached, so later reads reuse the same instance with its
			// parent, scale and offset already set.
			if (_dialogTitle == null)
			{
				_dialogTitle = DialogTitleView.Load();
				_dialogTitle.transform.parent = _bg.transform;
				_dialogTitle.transform.localScale = new Vector3(0.7f, 0.7f, 1);
				_dialogTitle.transform.localPosition = new Vector3(0, 175, -1);
			}
			return _dialogTitle;
		}
	}

	private void Start()
	{
		dialogTitle.SetTitle("3V3RewardDecal",true);
		dialogTitle.scaleFit.limitWidth =400;
		dialogTitle.scaleFit.defaultScale = 0.7f;
		dialogTitle.scaleFit.Fit();
	}
    
	public void SetUp()
	{
	}

	public Race3v3BuyCarItem AddSaleCar()
	{
		var newItem = Instantiate(_PrefabCarItem) as GameObject;
		var item = newItem.GetComponent<Race3v3BuyCarItem>();
		AddItem(item);
		return item;
	}

	public Race3v3BuyCarItem GetSaleCarItem(int index)
	{
		var item = GetItem(index);
		if (item == null) return null;
		return item.GetComponent<Race3v3BuyCarItem>();
	}

	public void SetBuyEvent(System.Action<int> action)
	{
		_buyButton.SetClickEvent( delegate
		{
			if (action != null)
			{
				// The focused index is read when the button is clicked, not when the handler is
				// attached.
				action(this.focusedIndex);
			}
		});
	}
}

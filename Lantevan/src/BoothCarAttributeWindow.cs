/*
 * Builds and animates the booth panel that shows the displayed car's attributes, brand logo, names
 * and tier panel. OnCreate must run first: it instantiates the five attribute items and the tier
 * panel under this object. The item and tier properties return null until OnCreate has run.
 * Callers fill the items through the properties and setters, then slide the panel in with Show and
 * out with Hide. Both stop all coroutines, so each cancels a pending _Hide.
 */
using System.Collections;
using UnityEngine;

public class BoothCarAttributeWindow : MonoBehaviour
{
	#region Public Data Members
	public GameObject PrefabAttributeItem;
	#endregion
	
	#region Private Data Members
	CarAttributeItem _powerItem;
	CarAttributeItem _weightItem;
	CarAttributeItem _gpipItem;
	CarAttributeItem _gearItem;
	CarAttributeItem _maxSpeedItem;

	[SerializeField]
	BrandLogoView _logoView;
	[SerializeField]
	NativeTextSprite _typeName;
	[SerializeField]
	NativeTextSprite _brandName;
	[SerializeField]
	GameObject PrefabTPanel;
	TPanelView _tierPanel;
	
	float _aniTimeMove = 1f;
	#endregion
	
	#region Public Functions
	public void OnCreate()
	{
		// Items are spaced 45 units apart vertically, from 48.5 down to -131.5, in power, weight,
		// grip, gearbox, max speed order.
		_powerItem = CreateItem("LabelPower", 0, new Vector3(0f, 48.5f, -1f));
		_powerItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Power;
		_weightItem = CreateItem("LabelWeight", 0, new Vector3(0f, 3.5f, -1f));
		_weightItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Weight;
		_gpipItem = CreateItem("LabelGrip", 0, new Vector3(0f, -41.5f, -1f));
		_gpipItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Grip;
		_gearItem = CreateItem("LabelGearbox", 0, new Vector3(0f, -86.5f, -1f));
		_gearItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.GearBox;
		_maxSpeedItem = CreateItem("ComponentPropertyMaxSpeed", 0, new Vector3(0f, -131.5f, -1f));
		_maxSpeedItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.MaxSpeed;
		_tierPanel = (Instantiate(PrefabTPanel) as GameObject).GetComponent<TPanelView>();
		_tierPanel.transform.parent = transform;
		_tierPanel.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
		_tierPanel.transform.localPosition = new Vector3(56f,140, -4);
		// The panel starts inactive at x -660 and stays hidden until Show is called.
		gameObject.SetActive(false);
		transform.localPosition = new Vector3(-660.0f, 33f, -1f);
		transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
	}

	void OnDestroy()
	{
	}
	#endregion

	#region Private Functions
	/// <summary>
	/// Parents a new prefab instance here, labels it with the localized string for the given key,
	/// places it and clears its trend; the caller sets attributeType afterwards.
	/// </summary>
	CarAttributeItem CreateItem(string name, int value, Vector3 localPos)
	{
		GameObject item = Instantiate(PrefabAttributeItem) as GameObject;
		item.transform.parent = transform;
		CarAttributeItem carItem = item.GetComponent<CarAttributeItem>();
		carItem.SetName(StringConfig.GetString(name));
		carItem.transform.localPosition = localPos;
		carItem.SetTrending(0, 0);
		return carItem;
	}
	#endregion
	
	#region Public Properties

	/// <summary>
	/// Clears the trend on the power, weight, grip and gearbox items.
	/// </summary>
	public void DisableTrending()
	{
		_gpipItem.SetTrending(0,0);
		_weightItem.SetTrending(0,0);
		_gearItem.SetTrending(0,0);
		_powerItem.SetTrending(0,0);
	}

	public TPanelView tierPanel
	{
		get{
			return _tierPanel;
		}
	}

	public CarAttributeItem maxSpeedItem
	{
		get{
			return _maxSpeedItem;
		}
	}
	public CarAttributeItem gripItem
	{
		get{
			return _gpipItem;
		}
	}
	public CarAttributeItem weightItem
	{
		get{
			return _weightItem;
		}
	}
	public CarAttributeItem gearItem
	{
		get{
			return _gearItem;
		}
	}
	public CarAttributeItem powerItem
	{
		get{
			return _powerItem;
		}
	}
	public string logoName
	{
		set{
			_logoView.logoName = value;
		}
	}
	public string typeName
	{
		set{
			// Text is limited to a width of 100.
			_typeName.SetTextWithLimitWidth(value, 100);
		}
	}
	public string brandName
	{
		set{
			_brandName.text = value;
		}
	}
	#endregion

	#region Ani and Interface
	/// <summary>
	/// Deactivation waits the same _aniTimeMove as the tween, so the slide to x -635.6 finishes
	/// before the panel disappears.
	/// </summary>
	private IEnumerator _Hide()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(-635.6f, 33f, -1f), "islocal", true, "time", _aniTimeMove));
		yield return new WaitForSeconds(_aniTimeMove);
		gameObject.SetActive(false);
	}
	public void Hide()
	{
		// Stopping coroutines first keeps an earlier _Hide from deactivating the panel twice or
		// after a later Show.
		StopAllCoroutines();
		// Unity cannot start a coroutine on an inactive object, and an inactive panel is already
		// hidden, so nothing more is done then.
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(_Hide());
		}
	}
	public void Show()
	{
		// Cancels any pending _Hide, so it cannot deactivate the panel while it slides into view
		// at x -335.6.
		StopAllCoroutines();
		gameObject.SetActive(true);
		iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(-335.6f, 33f, -1f), "islocal", true, "time", _aniTimeMove));
	}
	#endregion
}

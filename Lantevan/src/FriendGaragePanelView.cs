/*
 * Panel showing a car's brand, type name, logo, tier panel and five attribute rows, which slides
 * in from the left. Awake builds the rows and the tier panel from prefabs, parks the panel at
 * local x -660 and deactivates it. Show activates it and moves it to -326.3 over one second. Hide
 * moves it to -626.3 and deactivates it after the same time. Both first stop all coroutines, so a
 * pending hide cannot deactivate a panel that has just been shown again.
 */
using System;
using System.Collections;
using UnityEngine;

public class FriendGaragePanelView : MonoBehaviour
{
	public GameObject PrefabAttributeItem;

	private CarAttributeItem _powerItem;

	private CarAttributeItem _weightItem;

	private CarAttributeItem _gpipItem;

	private CarAttributeItem _gearItem;

	private CarAttributeItem _maxSpeedItem;

	[SerializeField]
	private NativeTextSprite _brandName;

	[SerializeField]
	private NativeTextSprite _typeName;

	[SerializeField]
	private BrandLogoView _logoView;

	[SerializeField]
	private GameObject PrefabTPanel;

	private TPanelView _tierPanel;

	private float _aniTimeMove = 1f;

	public void Awake()
	{
		// Rows are stacked 45 units apart, from power at y 48.5 down to max speed at -131.5.
		this._powerItem = this.CreateItem("LabelPower", 0, new Vector3(0f, 48.5f, -1f));
		this._powerItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Power;
		this._weightItem = this.CreateItem("LabelWeight", 0, new Vector3(0f, 3.5f, -1f));
		this._weightItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Weight;
		this._gpipItem = this.CreateItem("LabelGrip", 0, new Vector3(0f, -41.5f, -1f));
		this._gpipItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Grip;
		this._gearItem = this.CreateItem("LabelGearbox", 0, new Vector3(0f, -86.5f, -1f));
		this._gearItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.GearBox;
		this._maxSpeedItem = this.CreateItem("ComponentPropertyMaxSpeed", 0, new Vector3(0f, -131.5f, -1f));
		this._maxSpeedItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.MaxSpeed;
		// PrefabTPanel must carry a TPanelView. The copy is shrunk to 0.8 and placed above the
		// rows at local (56, 140), in front of them at z -4.
		this._tierPanel = (UnityEngine.Object.Instantiate(this.PrefabTPanel) as GameObject).GetComponent<TPanelView>();
		this._tierPanel.transform.parent = base.transform;
		this._tierPanel.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		this._tierPanel.transform.localPosition = new Vector3(56f, 140f, -4f);
		base.gameObject.SetActive(false);
		base.transform.localPosition = new Vector3(-660f, -60f, -1f);
	}

	/// <summary>
	/// The name argument is a key looked up through StringConfig for the row's label. The position
	/// is applied after parenting, so it is relative to this panel.
	/// </summary>
	private CarAttributeItem CreateItem(string name, int value, Vector3 localPos)
	{
		GameObject itemObject = UnityEngine.Object.Instantiate(this.PrefabAttributeItem) as GameObject;
		itemObject.transform.parent = base.transform;
		CarAttributeItem item = itemObject.GetComponent<CarAttributeItem>();
		item.SetName(StringConfig.GetString(name));
		item.transform.localPosition = localPos;
		item.SetTrending(0, 0);
		return item;
	}

	public TPanelView tierPanel
	{
		get
		{
			return this._tierPanel;
		}
	}

	public CarAttributeItem gripItem
	{
		get
		{
			return this._gpipItem;
		}
	}

	public CarAttributeItem maxSpeedItem
	{
		get
		{
			return this._maxSpeedItem;
		}
	}

	public CarAttributeItem weightItem
	{
		get
		{
			return this._weightItem;
		}
	}

	public CarAttributeItem gearItem
	{
		get
		{
			return this._gearItem;
		}
	}

	public CarAttributeItem powerItem
	{
		get
		{
			return this._powerItem;
		}
	}

	public string brandName
	{
		set
		{
			this._brandName.text = value;
		}
	}

	public string typeName
	{
		set
		{
			this._typeName.SetTextWithLimitWidth(value, 100f);
		}
	}

	public string logoName
	{
		set
		{
			this._logoView.logoName = value;
		}
	}

	private IEnumerator _Hide()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(-626.3f, -60f, -1f),
			"islocal",
			true,
			"time",
			this._aniTimeMove
		}));
		// Waiting exactly the tween time keeps the panel visible until the move has ended.
		yield return new WaitForSeconds(this._aniTimeMove);
		base.gameObject.SetActive(false);
		yield break;
	}

	public void Hide()
	{
		base.StopAllCoroutines();
		base.StartCoroutine(this._Hide());
	}

	public void Show()
	{
		base.StopAllCoroutines();
		base.gameObject.SetActive(true);
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(-326.3f, -60f, -1f),
			"islocal",
			true,
			"time",
			this._aniTimeMove
		}));
	}
}

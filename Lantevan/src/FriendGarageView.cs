/*
 * Groups the friend garage's header, button strip and car info panel so they are shown and hidden
 * together. The car info panel is loaded and parented in Awake, and Load instantiates the view
 * from the Garage/FriendGarage UI prefab.
 */
using System;
using UnityEngine;

public class FriendGarageView : MonoBehaviour
{
	[SerializeField]
	private FriendGarageBtns _btns;

	[SerializeField]
	private FriendGarageInfoView _infoView;

	private GarageCarInfoView _carInfoPanel;

	private void Awake()
	{
		this._carInfoPanel = GarageCarInfoView.Load();
		this._carInfoPanel.transform.parent = base.transform;
	}

	public GarageCarInfoView carInfoPanel
	{
		get
		{
			return this._carInfoPanel;
		}
	}

	public FriendGarageInfoView infoView
	{
		get
		{
			return this._infoView;
		}
	}

	public FriendGarageBtns btnsView
	{
		get
		{
			return this._btns;
		}
	}

	public void Show()
	{
		this.infoView.Show();
		this.btnsView.Show();
		this.carInfoPanel.Show();
	}

	public void Hide()
	{
		this.infoView.Hide();
		this.btnsView.Hide();
		this.carInfoPanel.Hide();
	}

	public static FriendGarageView Load()
	{
		return (UnityEngine.Object.Instantiate(UIPrefabManager.Load("Garage/FriendGarage", false, false)) as GameObject).GetComponent<FriendGarageView>();
	}
}

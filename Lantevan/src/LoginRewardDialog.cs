/*
 * Shows the consecutive-login reward panel: six day slots, a last-day car reward view, a claim
 * button and a dimming mask. ShowLoginReward is the entry point: it loads the dialog through
 * DialogManager and works out the day index from UserProfile. It then fills each slot from
 * EconomyData through SetItemReward, marks progress with SetDay and wires the close and claim
 * handlers. SetItemReward and SetDay index into the slot list that Awake builds. A claim sends a
 * network request, and its response updates UserProfile, unloads the dialog and sets the static
 * isDone flag.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class LoginRewardDialog : IDialog
{
	[SerializeField] private GameObject PrefabItem;
	[SerializeField] TouchableObject _closeButton;
	[SerializeField]	CommonButtonWithMask	_getButton;
	[SerializeField]	NativeRichText _description;
	[SerializeField]	Sprite9 _selectedFrame;
	[SerializeField]	LoginLastDayRewardView _lastDayRewardView;
	[SerializeField]	Sprite9 _day7SelectedFrame;
	[SerializeField]    RGBARectangle _mask;
	[SerializeField]    GameObject    _dialog;

	System.Action			onGet;
	/// <summary>
	/// Holds the six slot views made in Awake, in day order; index i is labelled day i+1 on screen.
	/// </summary>
	List<LoginRewardItem>	_itemList = new List<LoginRewardItem>();

	DialogTitleView _dialogTitle;
	/// <summary>
	/// Built on first read and then reused: the title view is loaded, parented under the dialog
	/// body and placed at local (0,155,-3).
	/// </summary>
	DialogTitleView dialogTitle
	{
		get
		{
			if(_dialogTitle == null)
			{
				_dialogTitle = DialogTitleView.Load();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localScale = new Vector3(1,1,1);
				_dialogTitle.transform.localPosition = new Vector3(0,155,-3);
			}
			return _dialogTitle;
		}
	}

	void Awake()
	{
		// Only six slots are made; the seventh day is drawn by _lastDayRewardView, so slot indexes
		// run 0 to 5.
		for (int i = 0; i < 6; i++)
		{
			LoginRewardItem item = CreateItem(i);
			_itemList.Add(item);
		}


		// The click reads onGet at click time, so SetGetEvent can be called after Awake; while
		// onGet is null the click does nothing.
		_getButton.touchableObject.SetClickEvent(()=>
		                                         {
													if(onGet != null)
													{
														onGet();
													}
		                                         });

		_description.SetRichTextWidthLimitWidth(StringConfig.GetString("LoginRewardDes"),500f);

		dialogTitle.SetTitle("LoginRewardTitle",true);
		dialogTitle.isGolden = true;
		dialogTitle.scaleFit.limitWidth = 400f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();

		_mask.touchableObject.SetDownEvent(() =>
		{
			return true;
		});

		// The tier and name of car 35 from the game config go into the last-day view; if the
		// config has no such car, only an error is logged.
		CarDataCollection carCollection = GameConfig.Instance.CarCollection;
		CarDataObject	car35 = carCollection.FindByID(35);
		if(car35 != null)
		{
			_lastDayRewardView.tier = car35.T;
			_lastDayRewardView.carName = car35.name;
		}
		else
		{
			Debug.LogError("No car id: 35");
		}
	}

	public void SetCloseEvent(System.Action onClose)
	{
		_closeButton.SetClickEvent(onClose);
	}

	public void SetGetEvent(System.Action onGetReward)
	{
		onGet = onGetReward;
	}

	private LoginRewardItem CreateItem(int index)
	{
		LoginRewardItem item = ((GameObject)Instantiate(PrefabItem)).GetComponent<LoginRewardItem>();
		item.isCollected = false;
		item.transform.parent = _dialog.transform;
		// Slots sit in one row, 109 units apart: index 0 is at x = -364 and index 5 is at x = 181.
		item.transform.localPosition = new Vector3(-364 + index * 109, 0, -2);
		return item;
	}

	public void SetItemReward(int index, int reward, AwardType type)
	{
		_itemList[index].InitialDayReward(index, type, reward);
	}

	/// <summary>
	/// Write-only. True disables the claim button and false enables it; the slots are left as they
	/// are.
	/// </summary>
	public bool isCollected {
		set {
			if(value)
			{
                _getButton.buttonEnabled = false;
			}
			else
			{
                _getButton.buttonEnabled = true;
			}
		}
	}

	/// <summary>
	/// Slots before day show collected, slot day takes the flag, and later slots show uncollected.
	/// For day = 2 and false, slots 0 and 1 are collected, and the selected frame moves onto slot
	/// 2. A negative day counts as 0. A day of 6 or more marks all six slots collected, hides the
	/// slot frame and shows the last-day frame.
	/// </summary>
	public void SetDay(int day,bool isCollected)
	{
		if(day < 0)
			day = 0;


		for(int i = 0; i < _itemList.Count; i++)
		{
			if(i < day)
			{
				_itemList[i].isCollected = true;
				continue;
			}

			if(i == day)
			{
				_itemList[i].isCollected = isCollected;
				continue;
			}

			if(i > day)
			{
				_itemList[i].isCollected = false;
				continue;
			}
		}

		if(day < 6 && day >= 0)
		{
			// Reparenting makes the frame follow the chosen slot; position and scale are reset
			// because they are now relative to that slot.
			_selectedFrame.transform.parent = _itemList[day].transform;

			_selectedFrame.transform.localPosition = new Vector3(0, 0, -0.5f);
			_selectedFrame.transform.localScale = new Vector3(1, 1, 1);
		}
        
		_selectedFrame.gameObject.SetActive(day < 6);
		_day7SelectedFrame.gameObject.SetActive(day >= 6);
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);

		iTween.Stop(_dialog);

		_dialog.transform.localScale = new Vector3(0,0,1);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);

		// Both tweens take 0.2 s: the body scales from 0 to 1, and the mask fades from alpha 0 to
		// 0.86. iTween calls OnMaskUpdate by name, so renaming that method stops the fade.
		iTween.ScaleTo(_dialog,iTween.Hash("scale",new Vector3(1,1,1),"time",0.2f,"easetype",iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",0.86f,"time",0.2f,
		                                      "onupdate","OnMaskUpdate"));
	}

	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

	protected override void OnHide()
	{
		iTween.Stop(_dialog);

		gameObject.SetActive(false);
	}

	public static void ShowDialog()
	{
	}

	/// <summary>
	/// Open and claim are wired only for a chest item, and both run the same two steps.
	/// ChangeChestItemCount is called with the CompositeId and 1, then ChestController.Open gets
	/// the result. Any other item loads the view without showing it.
	/// </summary>
	private static WeekRewardView ShowGetChestDialog(ResponseCollectLoginReward rsp)
	{
		WeekRewardView dialog = WeekRewardView.Load();
		if(rsp.BagItem.ItemType == BagItemType.Chest)
		{
			dialog.SetOpenEvent(()=>
			                    {
									BagController.BagChestItem chest = BagController.ChangeChestItemCount(rsp.BagItem.CompositeId,1);
									ChestController.Open(chest);
			                    });

			dialog.SetClaimEvent(()=>
			                     {
									BagController.BagChestItem chest = BagController.ChangeChestItemCount(rsp.BagItem.CompositeId,1);
									ChestController.Open(chest);
								 });

			dialog.Show(rsp.BagItem.CompositeId);
		}
		return dialog;
	}

	public static bool isDone{get; set;}
	public static LoginRewardDialog ShowLoginReward(int day)
	{
		// isDone is set true on open; both last-day responses clear it, and the regular-day
		// response sets it true again.
		isDone = true;

		// Before today's claim, the index steps back one so that the slot to claim is highlighted.
		// For example, day 3 becomes index 2, which the slot labels as day 3; the result is
		// clamped at 0.
		if(!UserProfile.isLoginRewardCollected)
		{
			day = day-1;
			if(day < 0)
				day = 0;
		}

		LoginRewardDialog dialog = DialogManager.LoadLoginRewardDialog();

		dialog.SetDay(day,false);

		for(int i = 0; i < 6;i++)
		{
			AwardType type = AwardType.Dollor;
			int value = 0;
			
			Award award = EconomyData.GetKeepLoginAward(i);
			// Each slot shows one currency, picked in the order IllegalCoin, Gold, Dollor; an
			// award with none above zero shows as Dollor with its Dollor amount.
			if(award.IllegalCoin > 0)
			{
				value = award.IllegalCoin;
				type = AwardType.IllegalCoin;
			}
			else
			if(award.Gold > 0)
			{
				value = award.Gold;
				type = AwardType.Gold;				
			}
			else
			if(award.Dollor > 0)
			{
				value = award.Dollor;
				type = AwardType.Dollor;
			}
			else
			{
				value = award.Dollor;
				type = AwardType.Dollor;
			}
			dialog.SetItemReward(i,value, type);
		}

		dialog.isCollected = UserProfile.isLoginRewardCollected;

		dialog.SetCloseEvent(() =>
		{
			dialog.Hide();
		});

		// The handler captures the adjusted day: index 6 or more claims the last-day reward, and a
		// lower index claims that day's currency. The sound plays once the request is sent,
		// without waiting for the response; it is skipped when the award is null.
		dialog.SetGetEvent(() =>
		        {
					if(day >= 6)
					{
						CarDataObject carData = GarageProfile.FindLoginRewardCar();
						if(carData != null)
						{
							DialogManager.ShowNetworking();

							// The request carries a fresh GUID string with the car's id, default
							// decal and colour. The response adds the car to the garage. The car
							// is equipped only if no car of its tier is equipped, and the delivery
							// dialog then opens.
							DRNetwork.RequestKeepLoginRewardLastDay(day, System.Guid.NewGuid().ToString(), carData.id, carData.defalutDecalID, carData.defaultColor,
							                                      (ResponseCollectLoginReward rsp)=>
							                                      {
								DialogManager.HideNetworking();

								isDone = false;
								CarProfile profile = new CarProfile(rsp.Car, true);
								GarageProfile.AddCar(profile);

								DialogManager.UnloadDialog<LoginRewardDialog>();

								UserProfile.isLoginRewardCollected = true;

								if(!GarageProfile.HasEquipedCar(carData.T))
								{
									GarageProfile.EquipCar(carData.id, ()=>
									{
										CarDeliverDoneDialog.Load(profile);
									});
								}
							});
						}
						else
						{
							DialogManager.ShowNetworking();

							// Without a reward car, the request sends null, zeros and white, and
							// the returned item goes to ShowGetChestDialog.
							DRNetwork.RequestKeepLoginRewardLastDay(day, null, 0, 0, Color.white,
						                                        (ResponseCollectLoginReward rsp)=>
						          {
							isDone = false;
							DialogManager.HideNetworking();

							DialogManager.UnloadDialog<LoginRewardDialog>();

							ShowGetChestDialog(rsp);

							UserProfile.isLoginRewardCollected = true;
						});
						}
					}
					else
					{
						Award award = EconomyData.GetKeepLoginAward(day);
						if(award == null)
						{
							DialogManager.UnloadDialog<LoginRewardDialog>();
							return;
						}
						
						DialogManager.ShowNetworking();
						
						DRNetwork.RequestKeepLoginReward(day, award.Dollor, award.Gold, award.IllegalCoin, (ResponseCollectLoginReward rsp) =>
						{
							DialogManager.HideNetworking();
							
							// Currency totals are taken from the response instead of adding the
							// award locally.
							UserProfile.gold = rsp.CurrentGold;
							UserProfile.dollor = rsp.CurrentDollar;
							UserProfile.blackCoin = rsp.CurrentShadowCoin;
							
							DialogManager.UnloadDialog<LoginRewardDialog>();
							
							UserProfile.isLoginRewardCollected = true;

							// A keepLoginDay of 0 is raised to 1 after a claim.
							if(UserProfile.keepLoginDay == 0)
							{
								UserProfile.keepLoginDay = 1;
							}
							
							isDone = true;
						});
					}

					AudioController.Play("taskAward");
		        });

		dialog.Show();
		return dialog;
	}
}

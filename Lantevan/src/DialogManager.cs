/*
 * Keeps one live instance per dialog type, keyed by the type's simple name, and offers typed
 * helpers that load a dialog, fill its settings with callbacks and show it. LoadDialog and
 * RoutineLoadDialogAsync load the prefab at "CommonDialogs/" plus that name on first use and cache
 * the instance in _dialogMap. GetDialog, HideDialog and IsDialogVisible only read the cache, and
 * UnloadDialog destroys the instance and forgets it. A cached entry that compares equal to null,
 * such as a destroyed Unity object, is dropped on the next lookup, so a later load builds a fresh
 * copy. The purchase helpers check the player's balance when OK is pressed and otherwise fall back
 * to ShowCurrencyNotEnoughDialog, which picks a shop item through GetMatchIAPItem.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

public static class DialogManager
{
	private const float BaseLayer = -500f;

	private static GameObject _networking;

	/// <summary>
	/// Maps each dialog type's simple name to its instance. The same name also forms the prefab
	/// path, so each dialog type has at most one cached instance at a time.
	/// </summary>
	private static Dictionary<string, IDialog> _dialogMap = new Dictionary<string, IDialog>();

	/// <summary>
	/// Runs the loader on MainThreadRunner and returns its Coroutine so a caller can yield on it.
	/// onDone receives the dialog straight away from the cache, or later once the prefab has
	/// loaded.
	/// </summary>
	public static Coroutine LoadDialogAsync<T>(Action<T> onDone) where T : IDialog
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadDialogAsync<T>(onDone));
	}

	private static IEnumerator RoutineLoadDialogAsync<T>(Action<T> onDone) where T : IDialog
	{
		string key = typeof(T).Name;
		IDialog dialog = null;
		// A cached entry that compares equal to null is removed here, so the load below replaces
		// it.
		if (_dialogMap.TryGetValue(key, out dialog))
		{
			if (dialog != null)
			{
				onDone((T)(object)dialog);
			}
			else
			{
				_dialogMap.Remove(key);
			}
		}
		// Reached only after a cache miss or a removed null entry, because the cached path has
		// already called onDone.
		if (dialog == null)
			yield return UIPrefabManager.LoadAsync("CommonDialogs/" + key, delegate(GameObject asset)
			{
				// Checks the map again when the asset arrives because another load of the same
				// type may have cached an instance first. In that case this routine does not call
				// onDone.
				if (!_dialogMap.ContainsKey(key))
				{
					dialog = (UnityEngine.Object.Instantiate((UnityEngine.Object)asset) as GameObject).GetComponent<T>();
					_dialogMap.Add(key, dialog);
					onDone((T)(object)dialog);
				}
			});
	}

	/// <summary>
	/// Returns false when no live instance is cached. This check never loads the dialog.
	/// </summary>
	public static bool IsDialogVisible<T>() where T : IDialog
	{
		T dialog = GetDialog<T>();
		if (dialog == null)
		{
			return false;
		}
		return !dialog.isHidden;
	}

	/// <summary>
	/// Returns the cached instance or null and never loads. A null entry is removed on the way, so
	/// later calls see a plain miss.
	/// </summary>
	public static T GetDialog<T>() where T : IDialog
	{
		string key = typeof(T).Name;
		IDialog dialog = null;
        if (_dialogMap.TryGetValue(key, out dialog))
        {
            if (dialog != null)
            {
                return dialog as T;
            }
            else
            {
            _dialogMap.Remove(key);
            }
        }
        return dialog as T;
	}

	/// <summary>
	/// Synchronous form of LoadDialogAsync. It returns a cached dialog unchanged, or else loads the
	/// prefab, instantiates it, caches it and deactivates it. Callers then call Setup and Show on
	/// the result.
	/// </summary>
	public static T LoadDialog<T>() where T : IDialog
	{
		string key = typeof(T).Name;
		IDialog dialog = null;
		if (_dialogMap.TryGetValue(key, out dialog))
		{
			if (dialog != null)
			{
				return dialog as T;
			}
			else
			{
				_dialogMap.Remove(key);
			}
		}
		if (dialog == null)
		{
			dialog = ((UnityEngine.Object.Instantiate((UnityEngine.Object)UIPrefabManager.Load("CommonDialogs/" + key)) as GameObject).GetComponent<T>() as IDialog);
			_dialogMap.Add(key, dialog);
		}
		// Reached only for a new instance. A cached dialog returns above without being
		// deactivated.
		dialog.gameObject.SetActive(false);
		return dialog as T;
	}

	/// <summary>
	/// Removes the entry before calling Destroy, so GetDialog misses straight away, even though
	/// Unity finishes destroying the object at the end of the frame.
	/// </summary>
	public static void UnloadDialog<T>() where T : IDialog
	{
		string key = typeof(T).Name;
		if (_dialogMap.ContainsKey(key))
		{
			T dialog = _dialogMap[key] as T;
			_dialogMap.Remove(key);
			if (dialog != null)
			{
				UnityEngine.Object.Destroy(dialog.gameObject);
			}
		}
	}

	/// <summary>
	/// Does nothing when the dialog was never loaded or has been destroyed.
	/// </summary>
	public static void HideDialog<T>() where T : IDialog
	{
		T dialog = GetDialog<T>();
		if (dialog != null)
		{
			dialog.Hide();
		}
	}

	/// <summary>
	/// HideNetworking destroys this dialog instead of hiding it, so each ShowNetworking after a
	/// hide creates a new instance.
	/// </summary>
	public static void ShowNetworking()
	{
		NetworkingDialog networkingDialog = LoadDialog<NetworkingDialog>();
		networkingDialog.Show();
	}

	public static void HideNetworking()
	{
		UnloadDialog<NetworkingDialog>();
	}

	/// <summary>
	/// Offers fuel for gold or for watching a video ad. The OK path checks the gold balance again
	/// when pressed, shows the networking dialog while the buy request runs, and copies the
	/// server's gold and fuel into UserProfile when it answers.
	/// </summary>
	public static void LoadGasDialog()
	{
        NoEnoughFuelDialog gasDialog = LoadDialog<NoEnoughFuelDialog>();
        NoEnoughFuelDialogSetting set = new NoEnoughFuelDialogSetting();
		set.purchaseType = PurchaseType.Gold;
		set.cost = EconomyData.buyFuelCost;
		set.freeOilGetValue = EconomyData.videlFuelAdd;
		set.onOK = delegate
		{
			if (UserProfile.gold < EconomyData.buyFuelCost)
			{
				ShowCurrencyNotEnoughDialog(PurchaseType.Gold, EconomyData.buyFuelCost);
			}
			else
			{
				ShowNetworking();
				// The cost is read once, so the request sends the price as it stood when OK was
				// pressed.
				int buyFuelCost = EconomyData.buyFuelCost;
				DRNetwork.RequestBuyFuel(buyFuelCost, delegate(ResponseBuyPower rsp)
				{
					UserProfile.gold = rsp.CurrentBalance;
					UserProfile.fuel = rsp.CurrentPower;
					HideNetworking();
				});
				// Logged when the request is sent, not when the response arrives.
				DataAnalysis.LogBuyGas();
			}
		};
		set.onWatch = delegate
		{
			// The add-fuel request is sent only from the ad's approval callback. Assigning
			// onVideoApproved replaces any handler set before.
			ADController.onVideoApproved = delegate
			{
				int videlFuelAdd = EconomyData.videlFuelAdd;
				DRNetwork.RequestAddFuel(videlFuelAdd, delegate(ResponseUpdatePower rsp)
				{
					UserProfile.fuel = rsp.CurrentPower;
				});
			};
			ADController.DisplayVideoAd();
		};
		gasDialog.Setup(set);
		gasDialog.Show();
	}

	/// <summary>
	/// All the price helpers share one cached PriceDialog, and Setup overwrites whatever the
	/// previous helper put there.
	/// </summary>
	public static void LoadCreateClubByGold()
	{
		PriceDialog priceDialog = LoadDialog<PriceDialog>();
		PriceDialogSetting set = new PriceDialogSetting();
		set.description = StringConfig.GetString("textCreateClub");
		// The title is passed as a key string, while the description is already resolved through
		// StringConfig.
		set.title = "DialogTitleRequirementsNotMet";
		set.gold = EconomyData.createClubCost;
		set.onOK = delegate
		{
			if (UserProfile.gold >= EconomyData.createClubCost)
			{
				ClubDirector.ToPage(ClubDirector.Page.Create);
			}
			else
			{
				ShowCurrencyNotEnoughDialog(PurchaseType.Gold, EconomyData.createClubCost);
			}
		};
		priceDialog.Setup(set);
		priceDialog.Show();
	}

	/// <summary>
	/// task is captured by the callback, so the check in onOK reads task.SkipGold as it is when OK
	/// is pressed.
	/// </summary>
	public static void LoadRefreshTaskByGold(TaskDetail task)
	{
		PriceDialog priceDialog = LoadDialog<PriceDialog>();
		PriceDialogSetting set = new PriceDialogSetting();
		set.description = StringConfig.GetString("TaskRefreshDes");
		set.title = "TaskRefreshTitle";
		set.gold = task.SkipGold;
		set.onOK = delegate
		{
			if (UserProfile.gold >= task.SkipGold)
			{
				TaskController.RefreshTask(task);
			}
			else
			{
				ShowCurrencyNotEnoughDialog(PurchaseType.Gold, task.SkipGold);
			}
		};
		priceDialog.Setup(set);
		priceDialog.Show();
	}

	/// <summary>
	/// onOk runs only when the player holds at least customAvatarCost gold. No gold is deducted
	/// here.
	/// </summary>
	public static void LoadCustomAvatarByGold(Action onOk)
	{
		PriceDialog priceDialog = LoadDialog<PriceDialog>();
		PriceDialogSetting set = new PriceDialogSetting();
		set.description = StringConfig.GetString("textAvatar");
		set.gold = EconomyData.customAvatarCost;
		set.onOK = delegate
		{
			if (UserProfile.gold < EconomyData.customAvatarCost)
			{
				ShowCurrencyNotEnoughDialog(PurchaseType.Gold, EconomyData.customAvatarCost);
			}
			else
			{
				onOk();
			}
		};
		set.title = "DialogTitleInfo";
		priceDialog.Setup(set);
		priceDialog.Show();
	}

	public static void LoadFirstPurchaseDialog()
	{
		FirstPurchaseDialog firstPurchaseDialog = LoadDialog<FirstPurchaseDialog>();
		firstPurchaseDialog.Show();
	}

	public static LoginRewardDialog LoadLoginRewardDialog()
	{
		LoginRewardDialog dialog = LoadDialog<LoginRewardDialog>();
		return dialog;
	}

	public static void CachePrefabs()
	{
	}

	public static void LoadWarningDialog(string text, Action onOk)
	{
		WarningDialog warningDialog = LoadDialog<WarningDialog>();
		WarningDialogSetting set = new WarningDialogSetting();
		set.warning = text;
		set.onOK = onOk;
		warningDialog.Setup(set);
		warningDialog.Show();
	}

	/// <summary>
	/// Same as the two-argument overload, except that it also sets the title.
	/// </summary>
	public static void LoadWarningDialog(string text, string titleText, Action onOk)
	{
		WarningDialog warningDialog = LoadDialog<WarningDialog>();
		WarningDialogSetting set = new WarningDialogSetting();
		set.title = titleText;
		set.warning = text;
		set.onOK = onOk;
		warningDialog.Setup(set);
		warningDialog.Show();
	}

	/// <summary>
	/// Sets isOnlyOk and leaves onOK unset.
	/// </summary>
	public static void LoadWarningDialogWithOnlyOk(string text)
	{
		WarningDialog warningDialog = LoadDialog<WarningDialog>();
		WarningDialogSetting set = new WarningDialogSetting();
		set.warning = text;
		set.isOnlyOk = true;
		warningDialog.Setup(set);
		warningDialog.Show();
	}

	/// <summary>
	/// The go action casts tier to CarDataCollection.Collection to pick a random car of that tier.
	/// It then stores the car's type ID for the booth and switches to the booth scene.
	/// </summary>
	public static void LoadWarningWhenCurrenTierHasNoCar(int tier, Action onCancel = null)
	{
		BuyCarTipsDialog dialog = LoadDialog<BuyCarTipsDialog>();

		dialog.SetGoEvent(delegate 
		{
			CarDataObject carData = GameConfig.Instance.CarCollection.RandomInT((CarDataCollection.Collection)tier);
			CarProfile profile = new CarProfile(carData.id);
			BoothController.displayCarID = profile.typeID;
			SceneController.ToScene(SceneController.Type.Booth);
		});

		// The later button gets onCancel as given, which may be null.
		dialog.SetLaterEvent(onCancel);

		// Back runs onCancel when one is given and then hides the dialog.
		dialog.SetKeyBack(delegate
		{
			if (onCancel!=null)
			{
				onCancel();
			}
			dialog.Hide();
		});

		dialog.tier = tier;
		dialog.Show();
	}

	/// <summary>
	/// Car data is looked up before the dialog is loaded. The score shown comes from a CarProfile
	/// built from that data and is truncated to int.
	/// </summary>
	public static void LoadGarageBuyCarDialog(int carId, Action onCancel = null)
	{
		CarDataObject carData = GameConfig.Instance.CarCollection.FindByID(carId);
		CarProfile profile = new CarProfile(carData);

		GarageBuyCarDialog dialog = LoadDialog<GarageBuyCarDialog>();

		dialog.SetGoEvent(delegate 
		{
			BoothController.displayCarID = carId;
			SceneController.ToScene(SceneController.Type.Booth);
		});

		dialog.SetLaterEvent(onCancel);

		dialog.SetKeyBack(delegate
		{
			if (onCancel!=null)
			{
				onCancel();
			}
			dialog.Hide();
		});

		dialog.SetCarNameAndLogo(carData.shortName, carData.logoName);
		dialog.tier = carData.T;
		dialog.isEventCar = false;
		dialog.score = (int)profile.score;
		dialog.Show();
	}
	
	/// <summary>
	/// Uses the same GarageBuyCarDialog as LoadGarageBuyCarDialog, but sets isEventCar and uses a
	/// different go action.
	/// </summary>
	public static void LoadGarageBuyEventCarDialog(int carId, Action onCancel = null)
	{
		CarDataObject carData = GameConfig.Instance.CarCollection.FindByID(carId);
        CarProfile profile = new CarProfile(carData);

		GarageBuyCarDialog dialog = LoadDialog<GarageBuyCarDialog>();

		// Go returns to the menu, resets the scene stack and the menu director, then queues an
		// event. That event shows the login reward once the menu's main page is current.
		dialog.SetGoEvent(delegate
		{
			SceneController.ToScene(SceneController.Type.Menu);
			SceneController.ResetStack(SceneController.Type.Menu);
			MenuDirector.Reset();
			EventManager.AddPreTriggerEvent(new TriggerEvent()
			{
				action = () =>
				{
					LoginRewardDialog.ShowLoginReward(UserProfile.keepLoginDay);
				},

				condition = () => 
				{ 
					return SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage == MenuDirector.PageType.Main;
				}
			});
		});

		dialog.SetLaterEvent(onCancel);

		dialog.SetKeyBack(delegate
		{
			if (onCancel!=null)
			{
				onCancel();
			}
			dialog.Hide();
		});

		dialog.SetCarNameAndLogo(carData.shortName, carData.logoName);
		dialog.tier = carData.T;
		dialog.isEventCar = true;
		dialog.score = (int)profile.score;
		dialog.Show();
	}
	
	/// <summary>
	/// Builds a top-up offer for one currency. The IAP items for that currency and the player's
	/// balance go to GetMatchIAPItem, and the chosen item fills the image, amounts, price, sale
	/// flag and bonus. Any PurchaseType other than Dollar and IllegalCoin is treated as gold.
	/// </summary>
	public static void ShowCurrencyNotEnoughDialog(PurchaseType purchaseType, int cost)
	{
		NoEnoughDialog dialog = LoadDialog<NoEnoughDialog>();
		dialog.purchaseType = purchaseType;
		IAPItem selectedIAPItem;
		List<IAPItem> items;
		if (purchaseType == PurchaseType.Dollar)
		{
			items = ShopController.FindIAPItemsByType(IAPType.Dollor);
			selectedIAPItem = GetMatchIAPItem(items, cost, UserProfile.dollor);
		}
		else if (purchaseType == PurchaseType.IllegalCoin)
		{
			items = ShopController.FindIAPItemsByType(IAPType.ShadowCoin);
			selectedIAPItem = GetMatchIAPItem(items, cost, UserProfile.blackCoin);
		}
		else
		{
			items = ShopController.FindIAPItemsByType(IAPType.Gold);
			selectedIAPItem = GetMatchIAPItem(items, cost, UserProfile.gold);
		}
		// The image slot uses the same Id % 6 index that GetMatchIAPItem uses as its key.
		dialog.purchaseImage = ShopController.LoadImage(purchaseType, selectedIAPItem.Id % 6);
        dialog.purchaseValue = selectedIAPItem.OriginalGet;
		dialog.purchasePrice = (float)selectedIAPItem.Cost;
		dialog.onBuy = delegate
		{
			ShopController.Pay(selectedIAPItem.OrderId);
		};
		dialog.SetNoEvent(delegate
		{
			dialog.Hide();
		});
        dialog.isDiscount = ShopController.IsIAPItemInSale(selectedIAPItem);
        dialog.extraPurchaseValue = ShopController.GetExtraPurchaseValueFromIAPItem(selectedIAPItem);
		dialog.Show();
	}

	/// <summary>
	/// Returns the first item that covers the shortfall with a 70% chance, or the second with a 30%
	/// chance, scanning slots from 0 upward. Example: cost 500 and owned 200 give diff 300. If
	/// slots 2 and 3 both cover 300 and the roll is 0.8, slot 2 is skipped and slot 3 is returned.
	/// When nothing matches, or only one slot matches on a roll above 0.7, slot 5 is returned.
	/// </summary>
	static IAPItem GetMatchIAPItem(List<IAPItem> iapItems, int cost, int ownedValue)
	{
		float randomValud = UnityEngine.Random.value;
		int diff = cost - ownedValue;
		Dictionary<int, IAPItem> dic = new Dictionary<int, IAPItem>();//index = 0,1,2,3,4,5 >> for UI Images
		int matchCount = 0;
		for (int i=0; i<iapItems.Count; i++)
		{
			int index = iapItems[i].Id % 6;
			// Dictionary.Add throws if two items share the same Id % 6.
			dic.Add(index, iapItems[i]);
		}
		for (int i=0; i<dic.Count; i++)
		{
			// An item matches when its total purchase value, bonus included, covers diff.
			int allValue = ShopController.GetTotalPurchaseValueFromIAPItem(dic[i]);
			if (allValue >= diff)
			{
				++matchCount;
				if ((randomValud <= 0.7f && matchCount == 1) || (randomValud > 0.7f && matchCount == 2))
				{
					return dic[i];
				} 
			}
		}
		return dic[5];
	}

	public static void ShowVIPLevelUp(VIPFavour favour)
	{
		VIPLevelUpDialog dialog = LoadDialog<VIPLevelUpDialog>();
		VIPLevelUpDialogSetting set = new VIPLevelUpDialogSetting();
		set.vipFavour = favour;
		// onOK does nothing, and onMore opens the help center profile.
		set.onOK = delegate
		{
		};
		set.onMore = delegate
		{
			HelpCenter.LoadProfile();
		};
		dialog.Setup(set);
		dialog.Show();
	}

	public static void ShowChangeServerDialog()
	{
		ServersDialogView dilaog = LoadDialog<ServersDialogView>();
		// The cached dialog keeps its components between calls, so ChangeServerControl is added
		// only once.
		if (dilaog.GetComponent<ChangeServerControl>() == null)
		{
			dilaog.gameObject.AddComponent<ChangeServerControl>();
		}
		dilaog.Show();
	}

	public static void ShowCarRepairTipsDialog()
	{
		CarInRepairTipsDialog dialog = LoadDialog<CarInRepairTipsDialog>();
		CarRepairDialogSetting set = new CarRepairDialogSetting();
		set.precent = 0.5f;
		set.speedCost = 10;
		set.timeSpan = new TimeSpan();
		set.onSpeed = delegate
		{
		};
		set.onCancel = delegate
		{
		};
		set.onChangeCar = delegate
		{
		};
		dialog.Setup(set);
		dialog.Show();

		// The timer starts after Show and uses the same TimeSpan that was passed to Setup.
		dialog.StartTimeCount(set.timeSpan, delegate
		{
		});
	}

	public static void ShowUpgradeDoneDialog(UpgradeController.Deliver deliver)
	{
		// Nothing is shown when either value is null or when the delivered upgrade is not for the
		// equipped car.
		if (deliver == null || UserProfile.equipedCar == null)
		{
			return;
		}
		if (deliver.uuid == UserProfile.equipedCar.uuid) 
		{
			UpgradeDoneDialogSetting setting = new UpgradeDoneDialogSetting();
			// If the player is already in the garage, OK opens the upgrade page directly. From any
			// other scene it resets the garage pages to Entry then Upgrade and loads the garage
			// showing the equipped car. In both cases it then selects the delivered assembly.
			setting.onOK = delegate
			{
				if (SceneController.current == SceneController.Type.Garage)
				{
					GarageController.myCar = UserProfile.equipedCar;
					GaragePageController.ToPage(GaragePageController.PageType.Upgrade);
				}
				else
				{
					var loadSetting = new GaragePageController.LoadSetting();
					loadSetting.displayCar = UserProfile.equipedCar;
					GaragePageController.ResetPages(GaragePageController.PageType.Entry, GaragePageController.PageType.Upgrade );
					SceneController.ToScene(SceneController.Type.Garage, loadSetting);
				}
				GarageController.SelectAssembly(deliver.assembly);
			};
			setting.onNo = delegate
			{
			};
			setting.carUUID = deliver.uuid;
			setting.assembly = deliver.assembly;
			UpgradeDoneDialog dialog = LoadDialog<UpgradeDoneDialog>();
			dialog.Setup(setting);
			dialog.Show();
			AudioController.Play("chat");
			// Reset after the dialog has been shown.
			UpgradeController.upgradeDoneDialogPopLastTime = 0;
		}
	}

	/// <summary>
	/// Shows the networking dialog until IAPCardsController.Setup calls back, then destroys it and
	/// builds the month card dialog from the data Setup loaded.
	/// </summary>
	public static void ShowMonthCard()
	{
		ShowNetworking();
		IAPCardsController.Setup(delegate
		{
			HideNetworking();
			ShowMonthCardDialog();
		});
	}

	/// <summary>
	/// Buyers see the days left and either the time until the next claim or a ready-to-claim state.
	/// Non-buyers see NotBuy. The get callback applies the server's balances and owned card and
	/// then works out the state again.
	/// </summary>
	static void ShowMonthCardDialog()
	{
		if (IAPCardsController.monthCard == null)
		{
			Debug.LogError("No month card");
			return;
		}
		var dialog = LoadDialog<MonthCardBuyDialog>();
		dialog.totalAmount = IAPCardsController.totalMonthCardAward;
		dialog.originalGetAmount = IAPCardsController.monthCard.OriginalGet;
        dialog.todayAwardAmount = IAPCardsController.monthCard.GotPerDay;
        dialog.perDayAwardAmount = IAPCardsController.monthCard.GotPerDay;
		dialog.price = IAPCardsController.monthCard.Cost;
		dialog.discount = IAPCardsController.monthCard.AdditionalPercent;
		if (IAPCardsController.hasBuyMonthCard)
		{
            dialog.leftDay = IAPCardsController.ownCard.ExpireDays;
			if (IAPCardsController.ownCard.TodayHasGot)
			{
				dialog.state = IAPCardState.HasGotToday;
                dialog.leftTime = TimeSpan.FromSeconds(IAPCardsController.ownCard.SecondRemain);
			}
			else
			{
				dialog.state = IAPCardState.HasBuyAndNotGet;
                dialog.leftTime = TimeSpan.Zero;
			}
			// awardType is set only for buyers and only for these three IAP types. Any other type
			// leaves it unchanged.
			switch (IAPCardsController.monthCard.Type)
			{
				case IAPType.Dollor:
					dialog.awardType = AwardType.Dollor;
					break;
				case IAPType.Gold:
					dialog.awardType = AwardType.Gold;
					break;
				case IAPType.ShadowCoin:
					dialog.awardType = AwardType.IllegalCoin;
					break;
			}

		}
		else
		{
			dialog.state = IAPCardState.NotBuy;
		}
		dialog.SetCloseEvent(delegate
		{
			dialog.Hide();
		});
		dialog.SetKeyBack(delegate
		{
			dialog.Hide();
		});
		dialog.SetBuyEvent(delegate
		{
            DRIAPHelper.LaunchPurchase(IAPCardsController.monthCard);
		});
		dialog.SetGetEvent(delegate
		{
			// The response replaces all three currency balances and the owned card.
			IAPCardsController.GetMonthCardReward(delegate (IAPCardUseTodayRsp obj){
				AudioController.Play("taskAward");
				var setting = new RewardAnimtionSetting();
				setting.fromPos = dialog._todayAward.transform.position;
				setting.hasMask = true;
				setting.type = AwardType.Gold;
				setting.amount = IAPCardsController.monthCard.GotPerDay;
				TopBarController.topBarNew.ShowGetAnimation(setting);
				UserProfile.dollor = obj.CurCash;
				UserProfile.gold = obj.CurCoins;
				UserProfile.blackCoin = obj.CurIllegalCoin;
				IAPCardsController.ownCard = obj.CurOwnCard;
				// When no owned card comes back, leftDay becomes 0 and leftTime keeps its old
				// value.
				if (IAPCardsController.ownCard != null)
				{
					dialog.leftDay = IAPCardsController.ownCard.ExpireDays;
					dialog.leftTime = TimeSpan.FromSeconds(IAPCardsController.ownCard.SecondRemain);
				}
				else
				{
					dialog.leftDay = 0;
				}
				// Falls back to NotBuy when the card was never bought or has zero days left.
				// Otherwise the claim just made means HasGotToday.
				if (IAPCardsController.hasBuyMonthCard == false || IAPCardsController.ownCard.ExpireDays == 0)
				{
					dialog.state = IAPCardState.NotBuy;
				}
				else
				{
					dialog.state = IAPCardState.HasGotToday;
				}
			});
		});
		dialog.Show();
	}
}

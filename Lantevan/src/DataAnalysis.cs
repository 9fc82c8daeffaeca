/*
 * Sends gameplay, tutorial, purchase and currency-flow analytics to several SDKs through static
 * methods. Most Log methods build a string segmentation dictionary, usually starting from the
 * player snapshot made by CreateUserSegment. They add event fields and pass the dictionary with an
 * event key to postEvent. postEvent always posts to FTCountly, posts to Countly only when both its
 * own flag and isCountlyEnable are true, and records a GameAnalytics design event from the key
 * alone. Gain and Lose report currency sources and sinks straight to GameAnalytics through
 * GAResources, and completed in-app purchases also reach AppsFlyer and a GameAnalytics business
 * event.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class VIPManager
{
}

public class DataAnalysis
{
	/// <summary>
	/// Plain string labels. Gain and Lose take fromType and resCurrency as any string, so nothing
	/// ties a call to these lists. GainType and LoseType both hold "PVP", and GameAnalytics can
	/// only tell those two apart by the flow type.
	/// </summary>
	public static class GainType
	{
		public const string Purchase = "Purchase";
		public const string Career = "Career";
		public const string RankRace = "RankRace";
		public const string EliminationRace = "EliminationRace";
		public const string DailyTask = "DailyTask";
		public const string MainTask = "MainTask";
		public const string RandomRace = "RandomRace";
		public const string TasteRace = "TasteRace";
		public const string PVP = "PVP";
		public const string Chest = "Chest";
	}

	public static class LoseType
	{
		public const string BuyCar = "BuyCar";
		public const string UpgradeCar = "UpgradeCar";
		public const string AdjustCar = "AdjustCar";
		public const string PVP = "PVP";
		public const string RefreshBlackShop = "RefreshBlackShop";
		public const string BuyMaterial = "BuyMaterial";
		public const string DeliverAssembly = "DeliverAssembly";
		public const string DeliverCar = "DeliverCar";
	}

	public static class ResourcesCurrency
	{
		public const string Gold = "Gold";
		public const string Cash = "Cash";
		public const string ShadowCoin = "ShadowCoin";
	}

	/// <summary>
	/// Runtime switch read by postEvent. It gates only the Countly post, never the FTCountly or
	/// GameAnalytics ones, and starts as true.
	/// </summary>
	private static bool _isCountlyEnable = true;
	public static bool isCountlyEnable
	{
		set { _isCountlyEnable = value; }
		get { return _isCountlyEnable; }
	}

	public static void Setup()
	{
	}

	static void GAError(string reason)
	{
		GameAnalyticsSDK.GameAnalytics.NewErrorEvent(GameAnalyticsSDK.GA_Error.GAErrorSeverity.GAErrorSeverityError, reason);
	}

	/// <summary>
	/// Reports at warning severity. The three failed-purchase logs call it, so each failure reason
	/// also shows up as a GameAnalytics error event.
	/// </summary>
	static void GAWarning(string reason)
	{
		GameAnalyticsSDK.GameAnalytics.NewErrorEvent(GameAnalyticsSDK.GA_Error.GAErrorSeverity.GAErrorSeverityWarning, reason);
	}

	/// <summary>
	/// Wraps the GameAnalytics resource call so that any exception it throws is logged to the Unity
	/// console and swallowed. Gain and Lose then return normally even when the SDK call fails.
	/// </summary>
	static void GAResources(GameAnalyticsSDK.GA_Resource.GAResourceFlowType flowType, string currency, float amount, string itemType, string itemID)
	{
		try
		{
			GameAnalyticsSDK.GameAnalytics.NewResourceEvent(flowType, currency, amount, itemType, itemID);
		}
		catch (System.Exception e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// Reports currency coming in as a GameAnalytics source flow. Zero or negative amounts are
	/// dropped without any event. A null or empty fromID falls back to fromType, so
	/// Gain(ResourcesCurrency.Gold, 50, GainType.Chest) sends both the item type and the item id as
	/// "Chest".
	/// </summary>
	public static void Gain(string resCurrency, float amount, string fromType, string fromID = "")
	{
		if (amount <= 0)
		{
			return;
		}
		if (string.IsNullOrEmpty(fromID))
		{
			fromID = fromType;
		}
		GAResources(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSource, resCurrency, amount, fromType, fromID);
	}

	/// <summary>
	/// Mirror of Gain with the sink flow type and the same guards. The amount stays positive, and
	/// only the flow type marks it as spent.
	/// </summary>
	public static void Lose(string resCurrency, float amount, string fromType, string fromID = "")
	{
		if (amount <= 0)
		{
			return;
		}
		if (string.IsNullOrEmpty(fromID))
		{
			fromID = fromType;
		}
		GAResources(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, resCurrency, amount, fromType, fromID);
	}

	static void PostApsalar(string key, Dictionary<string, string> seg)
	{
	}

	/// <summary>
	/// Fans one event out to up to three back ends, and the same seg instance is assigned to both
	/// Countly-style events. count defaults to 1. sum is set only when it is non-zero, and the IAP
	/// completion methods are the only callers here that pass one. The GameAnalytics design event
	/// carries only the key, so segmentation is never sent there.
	/// </summary>
	static void postEvent(string key, Dictionary<string, string> seg, bool enableCountly = true, int count = 1, double sum = 0)
	{
		FTCountlyEvent evt = new FTCountlyEvent();
		evt.Key = key;
		evt.Segmentation = seg;
		evt.Count = count;
		if (sum != 0)
		{
			evt.Sum = sum;
		}
		FTCountly.Instance.PostEvent(evt);
		
		// enableCountly lets a single call opt out, but every call in this class keeps the default
		// of true, so in practice only isCountlyEnable decides.
		if ((enableCountly && isCountlyEnable))
		{
			CountlyEvent countlyEvent = new CountlyEvent();
			countlyEvent.Key = key;
			countlyEvent.Segmentation = seg;
			countlyEvent.Count = count;
			if (sum != 0)
			{
				countlyEvent.Sum = sum;
			}
			Countly.Instance.PostEvent(countlyEvent);
		}
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent(key);
	}

	/// <summary>
	/// Builds the five player fields that prefix most events and returns a new dictionary on each
	/// call. Dictionary.Add throws on a duplicate key, so callers must not add userLevel,
	/// gloryLevel, isPaidUser, vipLevel or currentEquipedCarT again.
	/// </summary>
	static Dictionary<string, string> CreateUserSegment()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		seg.Add("userLevel", UserProfile.level.ToString());
		seg.Add("gloryLevel", UserProfile.currentTierReputationLevel.ToString());
		seg.Add("isPaidUser", UserProfile.isPaidUser.ToString());
		seg.Add("vipLevel", UserProfile.vipLevel.ToString());
		// -1 stands for no equipped car, so the field is always present; with no car the value is
		// "-1".
		int carT = -1;
		if (UserProfile.equipedCar != null)
		{
			carT = UserProfile.equipedCar.T;
		}
		seg.Add("currentEquipedCarT", carT.ToString());
		return seg;
	}

	/// <summary>
	/// Sends only the device model, without the user segment.
	/// </summary>
	public static void LogLowMemory()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		seg.Add("device", SystemInfo.deviceModel);
		postEvent("LowMemory", seg);
	}

	public static void LogTimeout(string functionName)
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		seg.Add("functionName", functionName);
		postEvent("Timeout", seg);
	}

	/// <summary>
	/// The event key embeds the enum member's name, so each tutorial step becomes its own key, for
	/// example "StartTutorial" followed by that name. The segmentation stays empty.
	/// </summary>
	public static void LogStartTutorial(TutorialForceStep step)
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("StartTutorial" + step.ToString(), seg);
	}

	public static void LogEndTutorial(TutorialForceStep step)
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("EndTutorial" + step.ToString(), seg);
	}

	// The tips of the scripted first race (TutorialRacingBinding), one event each.
	public static void LogTutorialShowYourCar()
	{
		postEvent("TutorialShowYourCar", new Dictionary<string, string>());
	}

	public static void LogTutorialShowBootDialog()
	{
		postEvent("TutorialShowBootDialog", new Dictionary<string, string>());
	}

	public static void LogTutorialPressAccelerator()
	{
		postEvent("TutorialPressAccelerator", new Dictionary<string, string>());
	}

	/// <summary>
	/// count is the 1-based number of the shift tip, part of the event key as in PassCareer.
	/// </summary>
	public static void LogTutorialShowShiftTip(int count)
	{
		postEvent("TutorialShowShiftTip" + count, new Dictionary<string, string>());
	}

	public static void LogTutorialShowNitro()
	{
		postEvent("TutorialShowNitro", new Dictionary<string, string>());
	}

	public static void LogTutorialShowRaceEnd()
	{
		postEvent("TutorialShowRaceEnd", new Dictionary<string, string>());
	}

	public static void LogCompleteFirstUpgrade()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("CompleteFirstUpgrade", seg);
	}

	public static void LogCompleteFirstRace()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("CompleteFirstRace", seg);
	}

	public static void LogCompleteEditProfile()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("CompleteEditProfile", seg);
	}

	public static void LogCompleteBuyCar()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("CompleteBuyCar", seg);
	}

	public static void LogCompleteAssetDownload()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("CompleteAssetDownload", seg);
	}

	public static void LogStartAssetDownload()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("StartAssetDownload", seg);
	}

	/// <summary>
	/// Unity reports systemMemorySize in megabytes. A device reporting 480 therefore sends NewUser
	/// followed by LowMemory, while one reporting 512 or more sends only NewUser.
	/// </summary>
	public static void LogNewUser()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("NewUser", seg);
		// 检查设备内存
		if (SystemInfo.systemMemorySize < 512)
		{
			LogLowMemory();
		}
	}

	public static void CompleteTutorial()
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("CompleteTutorial", seg);
	}

	/// <summary>
	/// The key carries the index as decimal text, so 3 gives "PassCareer3" with an empty segment.
	/// </summary>
	public static void PassCareer(int index)
	{
		Dictionary<string, string> seg = new Dictionary<string, string>();
		postEvent("PassCareer" + index, seg);
	}

	public static void LogDropMaterial(string materialName, int level)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		// Material and level are joined into one value, so "name" and 2 become "name_2".
		seg.Add("name", materialName + "_" + level);
		postEvent("DropMaterial", seg);
	}

	public static void LogBuyCar(CarDataObject carData, bool isCash, double discount)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("buyCarName", carData.name);
		seg.Add("buyCarT", carData.T.ToString());
		// isCash true reports "cash"; any other purchase is reported as "gold".
		seg.Add("purchaseType", isCash ? "cash" : "gold");
		// The E1 format gives exponent notation with one decimal under the current culture, so 0.8
		// becomes "8.0E-001".
		seg.Add("discount", discount.ToString("E1"));
		postEvent("BuyCar", seg);
	}

	public static void LogBuyDecal(int decalID, bool isFree, bool isCash, double discount)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		// Reads the car shown in the garage rather than a parameter, so
		// GarageController.displayCar must be set before this call. A null car throws here, as it
		// does in the other methods that read it.
		seg.Add("carName", GarageController.displayCar.name);
		seg.Add("decalID", decalID.ToString());
		// isFree takes precedence over isCash: when isFree is true the value is "free" whatever
		// isCash is.
		seg.Add("purchaseType", isFree ? "free" : (isCash ? "cash" : "gold"));
		seg.Add("discount", discount.ToString("E1"));
		postEvent("BuyDecal", seg);
	}

	public static void LogBuyPaint(Color color, bool isFree, bool isCash, float discount)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("carName", GarageController.displayCar.name);
		// Unity's RGBA text form of the colour, which lists all four channels.
		seg.Add("paintColor", color.ToString());
		seg.Add("purchaseType", isFree ? "free" : (isCash ? "cash" : "gold"));
		seg.Add("discount", discount.ToString("E1"));
		postEvent("BuyPaint", seg);
	}

	public static void LogBuyPlate()
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("carName", GarageController.displayCar.name);
		postEvent("BuyPlate", seg);
	}

	public static void LogDeliverCar(CarDataObject carData, int restTime)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("deliverCarName", carData.name);
		seg.Add("deliverCarT", carData.T.ToString());
		// restTime, in seconds, is bucketed by GetTimeZone rather than sent raw, so 1000 becomes
		// "30m".
		seg.Add("restTime", GetTimeZone(restTime));
		postEvent("DeliverCar", seg);
	}

	public static void LogUpgradeCar(CarAssembly assembly, int level)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("carName", GarageController.displayCar.name);
		seg.Add("assembly", assembly.ToString());
		seg.Add("assemblyLevel", level.ToString());
		// Adds up every assembly level of the displayed car through GetTotalAssemblyLevel,
		// alongside the single level passed in.
		seg.Add("totalAssemblyLevel", GetTotalAssemblyLevel(GarageController.displayCar).ToString());
		postEvent("UpgradeCar", seg);
	}

	public static void LogDeliverUpgrade(CarAssembly assembly, int restTime)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("carName", GarageController.displayCar.name);
		seg.Add("assembly", assembly.ToString());
		seg.Add("restTime", GetTimeZone(restTime));
		postEvent("DeliverUpgrade", seg);
	}

	public static void LogMasterTools(int type)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("carName", GarageController.displayCar.name);
		seg.Add("itemType", type.ToString());
		postEvent("UseMasterTool", seg);
	}

	public static void LogUseProps(ToolsInfo tools)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		string items = string.Empty;
		// Builds a five-character flag string in a fixed order: ECU, nitro capacity, multi nitro,
		// wheel, fuel. Owning only the ECU and fuel gives "10001". Reordering these lines changes
		// how every recorded value reads.
		items += tools.hasECU ? "1" : "0";
		items += tools.hasNitroCapacity ? "1" : "0";
		items += tools.hasMultiNitro ? "1" : "0";
		items += tools.hasWheel ? "1" : "0";
		items += tools.hasFuel ? "1" : "0";
		seg.Add("items", items);
		seg.Add("Count", tools.Count.ToString());
		postEvent("UseProps", seg);
	}

	public static void LogRefreshTask(int taskID)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("TaskID", taskID.ToString());
		postEvent("RefreshTask", seg);
	}

	public static void LogRefreshBlackMarket(int cost)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("Cost", cost.ToString());
		postEvent("RefreshBlackMarket", seg);
	}

	public static void LogBuyGift(GiftPackageBean gift)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("GiftID", gift.PackageId.ToString());
		// The gift's car is looked up by ID and its name is read directly, so the lookup must find
		// a car or this line throws.
		seg.Add("CarName", GameConfig.FindCarByID(gift.CarID).name);
		postEvent("BuyGift", seg);
	}

	public static void LogBuyGas()
	{
		Dictionary<string, string> seg = CreateUserSegment();
		postEvent("BuyGas", seg);
	}

	public static void LogBuyVIP(Lantevan.Jallabex.Protocol.GameData.VipToolInfo tool)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("price", tool.Price.ToString());
		// PriceType is sent as its ToString text, beside the price and the VIP effect time.
		seg.Add("purchaseType", tool.PriceType.ToString());
		seg.Add("vipEffectTime", tool.VipEffectTime.ToString());
		postEvent("BuyVIP", seg);
	}

	/// <summary>
	/// Sends two events in order. The first is "PassCareer" with the user segment and careerStage.
	/// The second is the numbered key from PassCareer with an empty segment, so stage 3 yields both
	/// "PassCareer" and "PassCareer3".
	/// </summary>
	public static void LogPassCareer(int stageIndex)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("careerStage", stageIndex.ToString());
		postEvent("PassCareer", seg);

		PassCareer(stageIndex);
	}

	public static void LogJoinRace(Lantevan.Jallabex.Protocol.Race.RacingType type, string raceName, int raceT)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		// The race type is recorded by its enum member name.
		seg.Add("raceType", type.ToString());
		seg.Add("raceName", raceName);
		seg.Add("raceT", raceT.ToString());
		postEvent("JoinRace", seg);
	}

	public static void LogCreateClub(bool useGold)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("createType", useGold ? "VIP" : "Gold");
		postEvent("CreateClub", seg);
	}

	public static void LogWatchVideoAD()
	{
		Dictionary<string, string> seg = CreateUserSegment();
		postEvent("WatchVideo", seg);
	}

	public static void OptimizeSlot(CarProfile car, CarAssembly assembly)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("Car", car.name);
		seg.Add("Assembly", assembly.ToString());
		seg.Add("optimizeCount", car.GetOptimizeCount(assembly).ToString());
		// score is cast to int, which drops any fraction, and then turned into text, so 1234.9
		// becomes "1234".
		seg.Add("carScore", ((int)car.score) + "");
		postEvent("OptimizeSlot", seg);
	}

	public static void OptimizeConfirm(CarProfile car, CarAssembly assembly)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("Car", car.name);
		seg.Add("Assembly", assembly.ToString());
		seg.Add("optimizeCount", car.GetOptimizeCount(assembly).ToString());
		seg.Add("carScore", ((int)car.score) + "");
		postEvent("OptimizeConfirm", seg);
	}

	public static void LogFinishDailyTask(int taskID, int type)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("TaskID", taskID.ToString());
		seg.Add("type", type.ToString());
		postEvent("CompleteDailyTask", seg);
	}

	public static void LogFinishMainTask(int taskID)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("TaskID", taskID.ToString());
		postEvent("CompleteMainTask", seg);
	}

	/// <summary>
	/// Uses the same fields as LogCompleteIAP and LogFailedAIP, so start, completion and failure
	/// rows line up by Type and id.
	/// </summary>
	public static void LogStartIAP(IAPItem item)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("Type", item.Type.ToString());
		seg.Add("isHot", item.IsHot.ToString());
		seg.Add("isBestValue", item.IsBestValue.ToString());
		seg.Add("id", item.OrderId);
		// The f2 format fixes two decimals, so 0.5 becomes "0.50".
		seg.Add("additional", item.AdditionalPercent.ToString("f2"));
		postEvent("StartIAP", seg);
	}

	public static void LogStartIAPGift(IAPGiftItem item)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		// Gift and card starts share the StartIAP key with IAPItem starts and are told apart only
		// by this fixed Type value.
		seg.Add("Type", "GiftPackage");
		seg.Add("id", item.OrderId);
		postEvent("StartIAP", seg);
	}

	public static void LogStartIAPCard(IAPCard item)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("Type", "Card");
		seg.Add("id", item.OrderId);
		postEvent("StartIAP", seg);
	}

	public static void LogCompleteIAP(IAPItem item)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("Type", item.Type.ToString());
		seg.Add("isHot", item.IsHot.ToString());
		seg.Add("isBestValue", item.IsBestValue.ToString());
		seg.Add("id", item.OrderId);
		seg.Add("additional", item.AdditionalPercent.ToString("f2"));
		// Passes Cost as the Countly sum; a cost of zero leaves the sum unset. The same cost goes
		// to AppsFlyer as two-decimal text.
		postEvent("CompleteIAP", seg, sum: item.Cost);
		PostApsalar("CompleteIAP_" + item.Cost.ToString("0.00"), seg);
		AppsFlyer.trackEvent("IAP", item.Cost.ToString("0.00"));
		string paytype = "Unknown";
		// Maps the purchased currency to the GameAnalytics item type. Any IAPType other than Gold,
		// Cash or ShadowCoin is reported as "Unknown".
		if(item.Type == IAPType.Gold)
		{
			paytype = "Gold";
		}
		else if(item.Type == IAPType.Cash)
		{
			paytype = "Cash";
		}
		else if(item.Type == IAPType.ShadowCoin)
		{
			paytype = "ShadowCoin";
		}
		// GameAnalytics takes the amount in cents as an int, so Cost is scaled by 100 and
		// truncated toward zero. The currency is fixed to USD and the cart type to "shop".
		GameAnalyticsSDK.GameAnalytics.NewBusinessEvent("USD", (int)(item.Cost * 100d), paytype, item.OrderId, "shop");
	}

	/// <summary>
	/// Same sequence as LogCompleteIAP, but with the fixed item type "Package" and no currency
	/// mapping.
	/// </summary>
	public static void LogCompleteGiftIAP(IAPGiftItem item)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("Type", "GiftPackage");
		seg.Add("id", item.OrderId);
		postEvent("CompleteIAP", seg, sum: item.Cost);
		PostApsalar("CompleteIAP_" + item.Cost.ToString("0.00"), seg);
		AppsFlyer.trackEvent("IAP", item.Cost.ToString("0.00"));
		GameAnalyticsSDK.GameAnalytics.NewBusinessEvent("USD", (int)(item.Cost * 100d), "Package", item.OrderId, "shop");
	}

	/// <summary>
	/// Same sequence as LogCompleteGiftIAP, with the fixed Type and item type "Card".
	/// </summary>
	public static void LogCompleteCardIAP(IAPCard item)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("Type", "Card");
		seg.Add("id", item.OrderId);
		postEvent("CompleteIAP", seg, sum: item.Cost);
		PostApsalar("CompleteIAP_" + item.Cost.ToString("0.00"), seg);
		AppsFlyer.trackEvent("IAP", item.Cost.ToString("0.00"));
		GameAnalyticsSDK.GameAnalytics.NewBusinessEvent("USD", (int)(item.Cost * 100d), "Card", item.OrderId, "shop");
	}

	/// <summary>
	/// item may be null; the event then carries only the user segment and the reason. The reason is
	/// also sent to GameAnalytics as a warning.
	/// </summary>
	public static void LogFailedAIP(IAPItem item, string reason)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		if (item != null)
		{
			seg.Add("Type", item.Type.ToString());
			seg.Add("isHot", item.IsHot.ToString());
			seg.Add("isBestValue", item.IsBestValue.ToString());
			seg.Add("id", item.OrderId);
			seg.Add("additional", item.AdditionalPercent.ToString("f2"));
		}
		seg.Add("reason", reason);
		postEvent("FailedIAP", seg);
		GAWarning(reason);
	}

	/// <summary>
	/// Same null handling as LogFailedAIP, with the fixed Type "GiftPackage" when an item is given.
	/// </summary>
	public static void LogFailedIAPGift(IAPGiftItem item, string reason)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		if (item != null)
		{
			seg.Add("Type", "GiftPackage");
			seg.Add("id", item.OrderId);
		}
		seg.Add("reason", reason);
		postEvent("FailedIAP", seg);
		GAWarning(reason);
	}

	/// <summary>
	/// Same null handling as LogFailedAIP, with the fixed Type "Card" when an item is given.
	/// </summary>
	public static void LogFailedIAPCard(IAPCard item, string reason)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		if (item != null)
		{
			seg.Add("Type", "Card");
			seg.Add("id", item.OrderId);
		}
		seg.Add("reason", reason);
		postEvent("FailedIAP", seg);
		GAWarning(reason);
	}

	/// <summary>
	/// from is passed through unchanged as the entry point.
	/// </summary>
	public static void LogIntoShop(string from)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("from", from);
		postEvent("IntoShop", seg);
	}

	public static void LogIntoIAPPage(string from)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("from", from);
		postEvent("IntoIAPPAge", seg);
	}

	public static void LogIntoGiftPage(string from)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("from", from);
		postEvent("IntoGiftPage", seg);
	}

	public static void LogIntoVIPPage()
	{
		Dictionary<string, string> seg = CreateUserSegment();
		postEvent("IntoVIPPage", seg);
	}

	public static void LogIntoOfferwallPage()
	{
		Dictionary<string, string> seg = CreateUserSegment();
		postEvent("IntoOffwallPage", seg);
	}

	public static void LogStartOfferwall(OfferwallType type)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("type", type.ToString());
		postEvent("StartOfferWall", seg);
	}

	public static void LogCompleteOfferWall(OfferwallType type)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("type", type.ToString());
		postEvent("CompleteOfferwall", seg);
	}

	public static void LogShareVideo()
	{
		Dictionary<string, string> seg = CreateUserSegment();
		postEvent("ShareVideo", seg);
	}

	public static void LogShareFacebook(string shareType)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("type", shareType);
		postEvent("ShareFacebook", seg);
	}

	public static void LogInviteFacebook()
	{
		Dictionary<string, string> seg = CreateUserSegment();
		postEvent("InviteFacebook", seg);
	}

	public static void LogLoginFacebook(bool hasReward)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("hasReward", hasReward.ToString());
		postEvent("LoginFacebook", seg);
	}

	public static void LogRateGame(bool hasReward)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("hasReward", hasReward.ToString());
		postEvent("RateGame", seg);
	}
	public static void LogFollowFacebook(bool hasReward)
	{
		Dictionary<string, string> seg = CreateUserSegment();
		seg.Add("hasReward", hasReward.ToString());
		postEvent("FollowFacebook", seg);
	}

	/// <summary>
	/// Adds up the profile's level array; an empty array gives 0.
	/// </summary>
	static int GetTotalAssemblyLevel(CarProfile profile)
	{
		int[] levels = profile.GetLevelArray();
		int totalLevel = 0;
		for (int i = 0; i < levels.Length; ++i)
		{
			totalLevel += levels[i];
		}
		return totalLevel;
	}

	/// <summary>
	/// Buckets seconds into labels whose upper bounds are exclusive: 299 gives "5m", 300 gives
	/// "15m" and 4000 gives "2h". Negative values fall into "5m", and 43200 or more returns
	/// "Unknown".
	/// </summary>
	static string GetTimeZone(int timeSeconds)
	{
		if (timeSeconds < 300)
		{
			return "5m";
		}
		else if (timeSeconds < 900)
		{
			return "15m";
		}
		else if (timeSeconds < 1800)
		{
			return "30m";
		}
		else if (timeSeconds < 3600)
		{
			return "1h";
		}
		else if (timeSeconds < 2 * 3600)
		{
			return "2h";
		}
		else if (timeSeconds < 6 * 3600)
		{
			return "6h";
		}
		else if (timeSeconds < 12 * 3600)
		{
			return "12h";
		}

		return "Unknown";
	}
}

using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Car part upgrades under way: an upgrade takes time (the "deliver"), which club mates' help or a
/// watched video shortens, and gold can end at once. When the time is up the part is picked up:
/// the car gets the next level with the gain rolled when the upgrade began.
/// </summary>
public static class UpgradeController
{
	public class Deliver
	{
		public readonly string uuid;
		public readonly CarAssembly assembly;
		public readonly int instantDeliverCost;
		/// <summary>
		/// The gain the next level adds, rolled when the upgrade began.
		/// </summary>
		public readonly float valueAdd;
		public readonly int videoSpeedSeconds;
		public DateTime targetTime;
		public bool isSendFavor;
		public bool canVideoSpeedUp;

		public Deliver(string uuid, CarAssembly assembly, DateTime targetTime, int instantDeliverCost, double valueAdd,
			bool isSendFavor, bool canVideoSpeedUp, int videoSpeedSeconds)
		{
			this.uuid = uuid;
			this.assembly = assembly;
			this.targetTime = targetTime;
			this.instantDeliverCost = instantDeliverCost;
			this.valueAdd = (float)valueAdd;
			this.isSendFavor = isSendFavor;
			this.canVideoSpeedUp = canVideoSpeedUp;
			this.videoSpeedSeconds = videoSpeedSeconds;
		}

		public TimeSpan restTime
		{
			get { return targetTime - DateTime.Now; }
		}

		/// <summary>
		/// Type id of the car being upgraded, -1 when it is not in the garage.
		/// </summary>
		public int carID
		{
			get
			{
				CarProfile car = GarageProfile.FindCarByUUID(uuid, true);
				return car != null ? car.typeID : -1;
			}
		}

		/// <summary>
		/// How much a video takes off, as "00:30:00".
		/// </summary>
		public string FormatVideoSpeedUpTime
		{
			get
			{
				TimeSpan span = TimeSpan.FromSeconds(videoSpeedSeconds);
				return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
			}
		}
	}

	private static List<Deliver> _delivers = new List<Deliver>();

	public static event Action<Deliver> delegateOnUpgradeDone;
	/// <summary>
	/// A deliver's end time moved (help or video).
	/// </summary>
	public static event Action<Deliver> onDeliverUpdate;

	/// <summary>
	/// When the last upgrade-done notice was waiting to show; the notices set it back to 0 once
	/// shown.
	/// </summary>
	public static float upgradeDoneDialogPopLastTime;

	/// <summary>
	/// Rebuilds the upgrades under way from the garage at logon.
	/// </summary>
	public static void Init(ResponseInit initData)
	{
		foreach (Deliver deliver in _delivers)
		{
			GameTimer.INSTANCE.Stop(TimerKey(deliver));
		}
		_delivers.Clear();
		foreach (CarInfo car in initData.Garage.Cars)
		{
			if (car.AssemblyDeliverInfos == null || car.AssemblyDeliverInfos.DeliverInfos == null)
			{
				continue;
			}
			foreach (AssemblyDeliverInfo di in car.AssemblyDeliverInfos.DeliverInfos.Values)
			{
				AddDeliver(new Deliver(car.Uuid, di.Assembly, DateTime.Now + TimeSpan.FromMilliseconds(di.LeftDuration),
					di.InstantDeliverCost, di.UpgradeChange, di.Speedup, !di.VideoSpeedup, di.VideoSpeedSeconds));
			}
		}
	}

	public static Deliver FindDeliver(string uuid, CarAssembly assembly)
	{
		return _delivers.Find(d => d.uuid == uuid && d.assembly == assembly);
	}

	/// <summary>
	/// Starts the wait; when it ends the part is picked up without gold.
	/// </summary>
	public static void AddDeliver(Deliver deliver)
	{
		_delivers.Add(deliver);
		Schedule(deliver);
	}

	/// <summary>
	/// Help from a club mate: the server's new remaining time replaces the old one.
	/// </summary>
	public static void UpdateDeliverTime(string uuid, CarAssembly assembly, float remainSeconds)
	{
		Deliver deliver = FindDeliver(uuid, assembly);
		if (deliver == null)
		{
			return;
		}
		deliver.targetTime = DateTime.Now + TimeSpan.FromSeconds(remainSeconds);
		Schedule(deliver);
		if (onDeliverUpdate != null)
		{
			onDeliverUpdate(deliver);
		}
	}

	/// <summary>
	/// After a watched video: the server takes the video's time off, once per upgrade.
	/// </summary>
	public static void SendVideoSpeedUp(Deliver deliver)
	{
		deliver.canVideoSpeedUp = false;
		DRNetwork.RequestVideoAssemblySpeedUp(deliver.uuid, deliver.assembly, rsp =>
		{
			if (rsp != null)
			{
				UpdateDeliverTime(deliver.uuid, deliver.assembly, rsp.LeftDuration / 1000f);
			}
		});
	}

	/// <summary>
	/// Ends an upgrade: isInstant pays gold to end it before its time. The car takes the new level
	/// once the server agrees; onDone runs in any case.
	/// </summary>
	public static void PickUp(Deliver deliver, bool isInstant, Action onDone)
	{
		DRNetwork.RequestPickupAssembly(deliver.uuid, deliver.assembly, isInstant, rsp =>
		{
			if (rsp != null && _delivers.Contains(deliver))
			{
				if (isInstant)
				{
					UserProfile.gold = rsp.CurrentGold;
				}
				Done(deliver);
				if (!isInstant)
				{
					upgradeDoneDialogPopLastTime = UnityEngine.Time.realtimeSinceStartup;
					TopNotificationController.CheckAndPopUpgradeDone(deliver);
				}
			}
			if (onDone != null)
			{
				onDone();
			}
		});
		if (isInstant)
		{
			DataAnalysis.Lose("Gold", deliver.instantDeliverCost, "DeliverUpgrade", string.Empty);
		}
	}

	private static void Done(Deliver deliver)
	{
		_delivers.Remove(deliver);
		GameTimer.INSTANCE.Stop(TimerKey(deliver));
		CarProfile car = GarageProfile.FindCarByUUID(deliver.uuid, true);
		if (car != null)
		{
			car.LevelUp(deliver.assembly, deliver.valueAdd);
		}
		if (delegateOnUpgradeDone != null)
		{
			delegateOnUpgradeDone(deliver);
		}
	}

	private static string TimerKey(Deliver deliver)
	{
		return "UpgradeDeliver_" + deliver.uuid + "_" + deliver.assembly;
	}

	private static void Schedule(Deliver deliver)
	{
		GameTimer.INSTANCE.ExcuteDelayWithRealTime(() => PickUp(deliver, false, null),
			(float)deliver.restTime.TotalSeconds, TimerKey(deliver));
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reminders the system shows while the game is closed, such as a car delivery being done. One
/// reminder is kept per request code: a new one with the same code replaces the old. The player
/// can turn them off in the settings.
/// </summary>
public static class OffLineNotificationController
{
	public class Notification
	{
		public string title;
		public string message;
		public string ticker;
		public DateTime targetTime;
		public int requestCode;

		// The names the world map's league reminders use.
		public string notificationTitle { set { title = value; } }
		public DateTime fireTime { set { targetTime = value; } }
		public int channelID { set { requestCode = value; } }
		public string notificationText_zh { set { if (Application.systemLanguage == SystemLanguage.Chinese) message = value; } }
		public string notificationText_en { set { if (Application.systemLanguage != SystemLanguage.Chinese) message = value; } }
	}

	public const int RequestCodeDeliver = 1;
	public const int ELIMINATION = 2;

	private const string EnableKey = "OffLineNotificationEnable";

	private static Dictionary<int, LocalNotification> _scheduled = new Dictionary<int, LocalNotification>();

	public static bool isEnable
	{
		get { return PlayerPrefs.GetInt(EnableKey, 1) == 1; }
		set
		{
			PlayerPrefs.SetInt(EnableKey, value ? 1 : 0);
			if (!value)
			{
				Clear();
			}
		}
	}

	/// <summary>
	/// Ignored while reminders are off or when the time has already passed.
	/// </summary>
	public static void Add(Notification notification)
	{
		if (!isEnable || notification.targetTime <= DateTime.Now)
		{
			return;
		}
		LocalNotification old;
		if (_scheduled.TryGetValue(notification.requestCode, out old))
		{
			NotificationServices.CancelLocalNotification(old);
		}
		LocalNotification local = new LocalNotification();
		local.fireDate = notification.targetTime;
		local.alertAction = notification.title;
		local.alertBody = notification.message;
		NotificationServices.ScheduleLocalNotification(local);
		_scheduled[notification.requestCode] = local;
	}

	public static void Clear()
	{
		NotificationServices.CancelAllLocalNotifications();
		_scheduled.Clear();
	}
}

// Stand-in for Unity's iOS local notifications: the device keeps the scheduled ones until they are cancelled.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class LocalNotification
{
	public DateTime fireDate;
	public string alertBody;
	public string alertAction;
}

public static class NotificationServices
{
	static readonly List<LocalNotification> scheduled = new List<LocalNotification>();
	public static LocalNotification[] scheduledLocalNotifications => scheduled.ToArray();
	public static void ScheduleLocalNotification(LocalNotification iNotification) => scheduled.Add(iNotification);
	public static void CancelAllLocalNotifications() => scheduled.Clear();
}

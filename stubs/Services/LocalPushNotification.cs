// Stand-in for the OS's local notifications. Nothing reaches the OS: the scheduled notifications are
// kept in a list and logged.
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public static class LocalPushNotification
    {
        public static readonly List<(long delayMilliseconds, string title, string message)> scheduled = new List<(long, string, string)>();

        public static void SendLocalPushNotification(long delayMilliseconds, string title, string message, string sound, bool vibrate)
        {
            scheduled.Add((delayMilliseconds, title, message));
            Debug.Log("Notification in " + delayMilliseconds + " ms: " + title + " - " + message);
        }

        public static void CancelAllLocalNotifications()
        {
            scheduled.Clear();
            Debug.Log("Notifications: all cancelled");
        }
    }
}

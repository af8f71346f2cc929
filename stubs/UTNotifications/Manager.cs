// Stand-in for UTNotifications' Manager (namespace UTNotifications): the members the game calls.
// No device and no network: Initialize, the push switch and scheduled local notifications are kept
// here (a notification with the same id replaces the earlier one) and printed with
// UnityEngine.Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UTNotifications
{
    public class ScheduledNotification
    {
        public int id;
        public string title;
        public string text;
        /// <summary>When it would show, in UTC.</summary>
        public DateTime triggerAt;
    }

    public class Manager
    {
        static Manager instance;

        public static Manager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Manager();
                }
                return instance;
            }
        }

        public bool Initialized { get; private set; }

        bool pushEnabled = true;

        public readonly List<ScheduledNotification> scheduled = new List<ScheduledNotification>();

        public bool Initialize(bool willHandleReceivedNotifications, int startId = 0, bool incrementalId = false)
        {
            Initialized = true;
            Debug.Log("[UTNotifications] initialized");
            return true;
        }

        public bool PushNotificationsEnabled()
        {
            return pushEnabled;
        }

        public bool SetPushNotificationsEnabled(bool enabled)
        {
            pushEnabled = enabled;
            Debug.Log("[UTNotifications] push notifications " + (enabled ? "enabled" : "disabled"));
            return pushEnabled;
        }

        public void ScheduleNotification(int triggerInSeconds, string title, string text, int id)
        {
            scheduled.RemoveAll(n => n.id == id);
            scheduled.Add(new ScheduledNotification { id = id, title = title, text = text, triggerAt = DateTime.UtcNow.AddSeconds(triggerInSeconds) });
            Debug.Log("[UTNotifications] scheduled #" + id + " in " + triggerInSeconds + "s: " + title + " - " + text);
        }
    }
}

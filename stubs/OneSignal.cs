// A plain stand-in for the OneSignal push plug-in: Init keeps the handler for received
// notifications.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

    static NotificationReceived handler;

    public static void Init(string appId, string googleProjectNumber, NotificationReceived notificationHandler)
    {
        handler = notificationHandler;
        Debug.Log("OneSignal: push notifications started for " + appId);
    }
}

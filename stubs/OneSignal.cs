// A plain stand-in for the OneSignal push plug-in: Init logs the start; no notification arrives.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

    public static void Init(string appId, string googleProjectNumber, NotificationReceived notificationHandler)
    {
        Debug.Log("OneSignal: push notifications started for " + appId);
    }
}

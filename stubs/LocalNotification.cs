// A plain stand-in for the local notifications plug-in: it keeps the pending notifications by id.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public enum NotificationExecuteMode
    {
        Inexact
    }

    internal static readonly Dictionary<int, string> pending = new Dictionary<int, string>();

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
    {
        pending[id] = title + " / " + message;
        Debug.Log("Notification " + id + " in " + delay + " s: " + pending[id]);
    }

    public static void CancelNotification(int id)
    {
        pending.Remove(id);
    }
}

// A plain stand-in for the local notifications plug-in: each scheduled notification is logged.
using UnityEngine;

public static class LocalNotification
{
    public enum NotificationExecuteMode
    {
        Inexact
    }

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
    {
        Debug.Log("Notification " + id + " in " + delay + " s: " + title + " / " + message);
    }

    public static void CancelNotification(int id)
    {
    }
}

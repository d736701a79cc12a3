// A plain stand-in for the Google Analytics plug-in: each event hit is logged.
using UnityEngine;

public class GoogleAnalytics
{
    public static GoogleAnalytics Client { get; } = new GoogleAnalytics();

    public void SendEventHit(string category, string action, string label = "", int value = 0, bool nonInteraction = false)
    {
        Debug.Log("Analytics: " + category + " / " + action + " / " + label);
    }
}

// A plain stand-in for the in-game log window (Reporter): it lives across scene loads, and each
// draw writes the log lines not shown before to the console.
using System;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    int shown;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void OnGUIDraw()
    {
        for (; shown < Engine.Log.Count; shown++)
        {
            Console.WriteLine("  log: " + Engine.Log[shown]);
        }
    }
}

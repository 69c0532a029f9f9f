// Stand-in for the Google Analytics plugin's GoogleAnalyticsV4 tracker: each hit is kept and
// printed.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public readonly List<string> Hits = new List<string>();

    public void LogEvent(EventHitBuilder builder)
    {
        Hit("event " + builder.Category + " / " + builder.Action);
    }

    public void LogScreen(AppViewHitBuilder builder)
    {
        Hit("screen " + builder.ScreenName);
    }

    public void LogException(ExceptionHitBuilder builder)
    {
        LogException(builder.Description, builder.Fatal);
    }

    public void LogException(string exceptionDescription, bool isFatal)
    {
        Hit((isFatal ? "fatal exception " : "exception ") + exceptionDescription);
    }

    private void Hit(string hit)
    {
        // The plugin sends each hit to Google Analytics; here none leaves the process.
        Hits.Add(hit);
        Engine.Print("Analytics: " + hit);
    }
}

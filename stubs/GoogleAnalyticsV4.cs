// A plain stand-in for the Google Analytics plug-in: each hit is written on standard output and no hit
// leaves the machine.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Console.WriteLine("analytics screen: " + title);
    }

    public void LogEvent(EventHitBuilder builder)
    {
        Console.WriteLine("analytics event: " + builder.eventCategory + ", " + builder.eventAction);
    }
}

public class EventHitBuilder
{
    internal string eventCategory;
    internal string eventAction;

    public EventHitBuilder SetEventCategory(string eventCategory)
    {
        this.eventCategory = eventCategory;
        return this;
    }

    public EventHitBuilder SetEventAction(string eventAction)
    {
        this.eventAction = eventAction;
        return this;
    }
}

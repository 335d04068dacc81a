// Stand-in for the Google Analytics plug-in: only the members the game's scripts call. Each hit is
// printed as one line instead of being sent.
using System;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Console.WriteLine("Analytics event: " + eventCategory + " / " + eventAction);
    }

    public void LogScreen(string title) { Console.WriteLine("Analytics screen: " + title); }
}

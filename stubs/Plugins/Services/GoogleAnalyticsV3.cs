// Stand-in for the analytics plugin (not the plugin): an event is written to the log; nothing is
// sent.
using UnityEngine;

public class GoogleAnalyticsV3
{
	public static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("Analytics: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}

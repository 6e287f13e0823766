// Stand-in for the Google Analytics plugin: LogEvent prints each event instead of sending it.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Console.WriteLine("analytics: " + eventCategory + " | " + eventAction + " | " + eventLabel + " | " + value);
	}
}

/*
 * Static wrappers that send session, screen and event logs to the FlurryAndroid plugin; LogScreen
 * also reports to GoogleAnalytics when an instance exists. StartTimedEvent and EndTimedEvent
 * expect the same event name.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tracker
{
	public static void StartSession() {
		FlurryAndroid.setLogEnabled (true);
		FlurryAndroid.onStartSession (Game.FlurryKey, false, false);
	}

	public static void LogScreen(string screen) {
		if(GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen (screen);
		}

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add ("viewing", screen);
		FlurryAndroid.logEvent("screen", parameters);
	}

	public static void LogEvent(string eventName) {
		FlurryAndroid.logEvent (eventName);
	}

	public static void StartTimedEvent(string eventName) {
		FlurryAndroid.logEvent (eventName, true);
	}

	public static void EndTimedEvent(string eventName) {
		FlurryAndroid.endTimedEvent (eventName);
	}
}

// Stand-ins for the FlurryAndroid and GoogleAnalytics plug-ins (outside analytics services): they print what they are sent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FlurryAndroid {
	static bool logEnabled;

	static void Log(string text) {
		if(logEnabled) {
			Console.WriteLine("flurry: " + text);
		}
	}

	public static void setLogEnabled(bool enabled) {
		logEnabled = enabled;
	}

	/// <summary>
	/// Ignores the key and both flags and opens no session with the Flurry service; it only prints,
	/// and only once logging is enabled.
	/// </summary>
	public static void onStartSession(string apiKey, bool captureUncaughtExceptions, bool reportLocation) {
		Log("session started");
	}

	public static void logEvent(string eventName) {
		Log("event " + eventName);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters) {
		Log("event " + eventName + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value)));
	}

	public static void logEvent(string eventName, bool timed) {
		Log("timed event " + eventName);
	}

	public static void endTimedEvent(string eventName) {
		Log("end timed event " + eventName);
	}
}

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void LogScreen(string title) {
		Console.WriteLine("ga: screen " + title);
	}
}

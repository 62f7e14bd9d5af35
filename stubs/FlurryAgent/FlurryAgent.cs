// Stands in for FlurryAgent, the Flurry analytics SDK: each logged event is written with Debug.Log
// and kept in FlurryAgent.events (cleared by Host.Reset); nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAgent
{
	public static readonly List<string> events = new List<string>();

	static FlurryAgent() { Host.Resetting += events.Clear; }

	public static void logEvent(string eventName) { Record(eventName); }

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> kv in parameters) pairs.Add(kv.Key + "=" + kv.Value);
		Record(eventName + " {" + string.Join(", ", pairs) + "}");
	}

	static void Record(string entry)
	{
		events.Add(entry);
		Debug.Log("FlurryAgent.logEvent " + entry);
	}
}

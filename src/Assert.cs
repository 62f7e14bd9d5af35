using UnityEngine;

/// <summary>
/// Checks for the EventService test scenes: a failed check logs an error naming the message.
/// </summary>
public class Assert {
	public static void assertEquals (string message, object expected, object actual) {
		if (!object.Equals(expected, actual)) Debug.LogError(message + ": expected " + expected + ", got " + actual);
	}

	public static void assertNull (string message, object value) {
		if (value != null) Debug.LogError(message + ": expected null, got " + value);
	}

	public static void assertTrue (string message, bool condition) {
		if (!condition) Debug.LogError(message);
	}
}

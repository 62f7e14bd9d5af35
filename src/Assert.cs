/// <summary>
/// Checks for the EventService test scenes: a failed check throws an exception naming its
/// message, the expected value and the actual one, as a failed assert does.
/// </summary>
public class Assert {
	public static void assertEquals (string message, object expected, object actual) {
		if (!object.Equals(expected, actual)) throw new System.Exception(message + ": expected <" + expected + "> but was <" + actual + ">");
	}

	public static void assertNull (string message, object value) {
		if (value != null) throw new System.Exception(message + ": expected <null> but was <" + value + ">");
	}

	public static void assertTrue (string message, bool condition) {
		if (!condition) throw new System.Exception(message + ": expected <True> but was <False>");
	}
}

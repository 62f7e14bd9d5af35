/// <summary>
/// Drops the empty and blank entries Split leaves between repeated tabs or spaces.
/// </summary>
public class DeleteStringBlank {
	public static string[] DeleteBlank (string[] values) {
		System.Collections.Generic.List<string> kept = new System.Collections.Generic.List<string>();
		foreach (string value in values) {
			if (value.Trim().Length > 0) kept.Add(value);
		}
		return kept.ToArray();
	}
}

/// <summary>
/// Holds one static key string, set to its own field name.
/// </summary>
public class SignInService {
	public static string SIGN_IN_IS_COMPLETE_KEY = "SIGN_IN_IS_COMPLETE_KEY";
}

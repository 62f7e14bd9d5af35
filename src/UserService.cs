using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// The user id is drawn once for this install and kept in prefs.
/// </summary>
public class UserService : IUserService
{
    private static string USER_ID_KEY = "USER_ID_KEY";

    public int GetUserId()
    {
        if (!PlayerPrefs.HasKey(USER_ID_KEY)) PlayerPrefs.SetInt(USER_ID_KEY, new System.Random().Next(1, int.MaxValue), true);
        return PlayerPrefs.GetInt(USER_ID_KEY);
    }
}

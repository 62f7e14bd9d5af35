using System.Collections.Generic;
using LitJson;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Mails kept in prefs: SYSTEM_MAIL_KEY holds a JSON array of system mail ids, FRIEND_MAIL_KEY a
/// JSON array with one entry a friend mail; a system mail's read flag is MAIL_READ_KEY plus its id.
/// </summary>
public class MailService : IMailService
{
    public static string SYSTEM_MAIL_KEY = "SYSTEM_MAIL_KEY";
    public static string FRIEND_MAIL_KEY = "FRIEND_MAIL_KEY";
    public static string MAIL_READ_KEY = "MAIL_READ_KEY";

    private static JsonData Load(string key) { return JsonMapper.ToObject(PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : "[]"); }

    public IList<FriendMail> GetFriendMails()
    {
        List<FriendMail> mails = new List<FriendMail>();
        for (int i = Load(FRIEND_MAIL_KEY).Count; i > 0; i--) mails.Add(new FriendMail());
        return mails;
    }

    public IList<SystemMail> GetSystemMails() { throw new System.NotImplementedException(); }
    public void RemoveFriendMail(int i) { throw new System.NotImplementedException(); }
    public void RemoveAllFriendMail() { throw new System.NotImplementedException(); }
    public SystemMail GetSystemMail(int id) { throw new System.NotImplementedException(); }
    public void ReceiveAllSystemMail() { throw new System.NotImplementedException(); }
    public void ReceiveSystemMail(SystemMail systemMail) { throw new System.NotImplementedException(); }
    public void SetNotificationMailIsRead(int id) { throw new System.NotImplementedException(); }
    public bool GetNotificationMailIsRead(int id) { throw new System.NotImplementedException(); }

    public int GetSystemMailNotReadCount()
    {
        int count = 0;
        foreach (JsonData id in Load(SYSTEM_MAIL_KEY)) if (!PlayerPrefs.GetBool(MAIL_READ_KEY + id)) count++;
        return count;
    }
}

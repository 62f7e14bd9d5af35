using System.Collections.Generic;

public class MailService : IMailService
{
    public IList<FriendMail> GetFriendMails() { throw new System.NotImplementedException(); }
    public IList<SystemMail> GetSystemMails() { throw new System.NotImplementedException(); }
    public void RemoveFriendMail(int i) { throw new System.NotImplementedException(); }
    public void RemoveAllFriendMail() { throw new System.NotImplementedException(); }
    public SystemMail GetSystemMail(int id) { throw new System.NotImplementedException(); }
    public void ReceiveAllSystemMail() { throw new System.NotImplementedException(); }
    public void ReceiveSystemMail(SystemMail systemMail) { throw new System.NotImplementedException(); }
    public void SetNotificationMailIsRead(int id) { throw new System.NotImplementedException(); }
    public bool GetNotificationMailIsRead(int id) { throw new System.NotImplementedException(); }
    public int GetSystemMailNotReadCount() { throw new System.NotImplementedException(); }
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Mail service.
/// </summary>
public interface IMailService
{

    /*Friend Mail*/
    IList<FriendMail> GetFriendMails();

    /// <summary>
    /// System mail is fetched here and individually by id through GetSystemMail.
    /// </summary>
    IList<SystemMail> GetSystemMails();

    /// <summary>
    /// Removes friend mail by the int passed in, while system mail is looked up by id.
    /// </summary>
    void RemoveFriendMail(int i);

    void RemoveAllFriendMail();


    /*System Mail*/

    SystemMail GetSystemMail(int id);

    /// <summary>
    /// Receives all system mail.
    /// </summary>
    void ReceiveAllSystemMail();

    /// <summary>
    /// Receives one mail object; ReceiveAllSystemMail handles all of them.
    /// </summary>
    void ReceiveSystemMail(SystemMail systemMail);

    /// <summary>
    /// Read state is kept per mail id and read back by GetNotificationMailIsRead.
    /// </summary>
    void SetNotificationMailIsRead(int id);

    bool GetNotificationMailIsRead(int id);

    /// <summary>
    /// Gets the system mail not read count.
    /// </summary>
    /// <returns>The system mail not read count.</returns>
    int GetSystemMailNotReadCount();
}

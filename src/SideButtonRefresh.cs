using UnityEngine;

public class SideButtonRefresh : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.UI_SIDE_BUTTON_REFRESH);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Invoked by name through NotificationCenter for the side button refresh notification.
	/// </summary>
	void RefreshSideButton() {
		// The count is computed here but not applied to any widget.
		int unreadCount = ServiceFactory.SharedFactory.GetMailService().GetSystemMailNotReadCount() +
            ServiceFactory.SharedFactory.GetMailService().GetFriendMails().Count;
	}
}

/*
 * Moves a side panel between an open and a closed local position with HOTween and, once each move
 * finishes, toggles child objects and a mail badge. Both callbacks sum the mail count the same
 * way. When open, the badge sits on child 2's first child; when closed, it sits on child 5.
 * Children 3 and 4 swap between the two states.
 */
using UnityEngine;
using Holoville.HOTween;

public class SideButtonMove : MonoBehaviour {
    
	   // Use this for initialization
    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_SIDE_PANEL_HIDE);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void showSidePanel() {
		
		// Duration is zero, so the panel jumps without visible easing; the child updates wait for
		// OnComplete.
		HOTween.To(transform,
			0f,
			new TweenParms().
			    Prop("localPosition",new Vector3(217.6892f,0f,-5f)).
			    Ease(EaseType.EaseInOutCubic).
			    Delay(0f).
			    OnComplete(showSidePanelComplete));
	}
	
	public void hideSidePanel() {
		HOTween.To(transform,
			0f,
			new TweenParms().
			    Prop("localPosition",new Vector3(0.3916735f,0f,-5f)).
			    Ease(EaseType.EaseInOutCubic).
			    Delay(0f).
			    OnComplete(hideSidePanelComplete));
	}
	
	public void showSidePanelComplete() {
		// Adds unread system mails to the full count of friend mails returned, e.g. 1 unread
		// system mail and 2 friend mails give 3.
		int unreadCount = ServiceFactory.SharedFactory.GetMailService().GetSystemMailNotReadCount() +
            ServiceFactory.SharedFactory.GetMailService().GetFriendMails().Count;
		if(unreadCount > 0){
			transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
		}else{
			transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
		}
		transform.GetChild(3).gameObject.SetActive(true);
		transform.GetChild(4).gameObject.SetActive(false);
        transform.GetChild(5).gameObject.SetActive(false);
	}
	
	public void hideSidePanelComplete() {
		int unreadCount = ServiceFactory.SharedFactory.GetMailService().GetSystemMailNotReadCount() +
            ServiceFactory.SharedFactory.GetMailService().GetFriendMails().Count;
		if(unreadCount > 0){
			transform.GetChild(5).gameObject.SetActive(true);
		}else{
			transform.GetChild(5).gameObject.SetActive(false);
		}
		
		
		transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
		transform.GetChild(3).gameObject.SetActive(false);
		transform.GetChild(4).gameObject.SetActive(true);
	}
}

/*
 * Button that opens the player panels: on click it shows them through notifications, turns on
 * stage dragging, and asks the tool panel to hide if it is open. ShowAllPlayerPanel and
 * HideAllPlayerPanel mirror each other, toggling the role panel's first child and clearing
 * UIStageItemMove.isOnDrag before posting a follow-up notification.
 */
using UnityEngine;

public class ShowPlayerPanel : MonoBehaviour {
	
	public GameObject rolePanel ;
	public GameObject toolPanel ;
	public static int i = 0 ;
	
	public GameObject ControlActive;
	
	// Use this for initialization
	void Start () {
		
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_HIDE_ALL_PLAYER_PANEL);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		ShowAllPlayerPanel();
		
	    // Set after ShowAllPlayerPanel, which has just cleared isOnDrag.
	    UIStageItemMove.dragSwitch = true;
		
        if (toolPanel.activeSelf)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_TOOL_HIDE);
           
        }
        
	}
	
	public void ShowAllPlayerPanel()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_SHOW_PLAYER_PANEL);
		rolePanel.transform.GetChild(0).gameObject.SetActive(true);
		UIStageItemMove.isOnDrag = false;
		 
		NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_PLAYERPAGE_AND_HOME);
		
	}
	
	public void HideAllPlayerPanel()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_HIDE_PLAYER_PANEL);
		rolePanel.transform.GetChild(0).gameObject.SetActive(false);
		UIStageItemMove.isOnDrag = false;
		
		NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_PLAYERPAGE_AND_HOME);
		
	}
}

/*
 * Button that posts the tool-show notification and, when the player-select object is active, also
 * asks all player panels to hide, so the two are not left open together.
 */
using UnityEngine;

public class ShowToolList : MonoBehaviour {
	 
	public GameObject uiPlayerSelect;
	
	public GameObject controlActive;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick()
	{
		Debug.Log("Show Tool List !!!!!!!!!!!!!!!!!!!! " + gameObject.name);
		NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_TOOL_SHOW);

        if (uiPlayerSelect.activeSelf)
        {
            NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.UI_HIDE_ALL_PLAYER_PANEL);
            
        }
	}
}

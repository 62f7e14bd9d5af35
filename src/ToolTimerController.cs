/*
 * Shows a countdown icon for each active power-up and ends all power-ups on request. When a tool
 * starts, CreatNewToolCountDown picks that tool's icon, stacks it below the icons already showing
 * and restarts its timer with the duration from the tool service. KillAllTools shuts down the four
 * player effects and broadcasts a kill notice.
 */
using UnityEngine;

public class ToolTimerController : MonoBehaviour
{
	// Use this for initialization
	private IToolService myToolService;
	private GameObject magnetObj;
	private GameObject doublieCoinObj;
	private GameObject enlargeObj;
	private GameObject shiledObj;
	const float initalPositionX = -260f;
	const float initalPositionY = 393f;
	const float spaceY = 116f;
	int index;

	void Start () {
	
	
		 myToolService=ServiceFactory.SharedFactory.GetToolService();
		
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_CREAT_NEW_TOOL_COUNTDOWN);
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_KILL_ALL_TOOLS);

		// The icons sit under child 0 in the order double coin, enlarge, magnet, shield;
		// calculateCount counts every active child of child 0.
		magnetObj = transform.GetChild(0).GetChild(2).gameObject;
		doublieCoinObj = transform.GetChild(0).GetChild(0).gameObject;
		enlargeObj = transform.GetChild(0).GetChild(1).gameObject;
		shiledObj = transform.GetChild(0).GetChild(3).gameObject;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	
	void CountDown ()
	{
	}

	
	void HideIcon ()
	{
		
	}

	void KillAllTools ()
	{
		Player.sharedPlayer().GetComponent<Shield>().KillShield();
		Player.sharedPlayer().GetComponent<DoubleCoinManager>().KillDoubleCoin();
		Player.sharedPlayer().GetComponent<Enlarge>().KillEnlarge();
		Player.sharedPlayer().GetComponent<MagnetManager>().KillMagnet();
		//使非倒计时的物品消失
		NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.INGAME_TOOL_TIMER_KILL);
	}

	public void CreatNewToolCountDown(Notification notif){

		// Set by the branches below; a type none of them matches has no icon and no timer.
		GameObject iconObj = null;


		// Enum.Parse throws if ToolType is not a TOOL_TYPE name.
		TOOL_TYPE tooltype = (TOOL_TYPE)(System.Enum.Parse(typeof(TOOL_TYPE),notif.data["ToolType"].ToString()));
		if(tooltype == TOOL_TYPE.DOULE_COIN){
			iconObj =doublieCoinObj;
		}else if(tooltype == TOOL_TYPE.MAGNET){
			iconObj =magnetObj;
		}else if(tooltype == TOOL_TYPE.ENLARGE){
			iconObj =enlargeObj;
		}else if(tooltype == TOOL_TYPE.SHIELD){
			iconObj =shiledObj;
		}
		if (iconObj == null) {
			return;
		}
		
		// A newly shown icon goes to the next slot. The count includes this icon, so the third
		// active icon lands at Y = 393 - 116*2 = 161.
		if (!iconObj.activeSelf) {
			iconObj.SetActive (true);
			int count = calculateCount ();
			iconObj.transform.localPosition = new Vector3 (initalPositionX, initalPositionY - spaceY * (count -1 ), 0);
			// The name records the order in which the icons were shown.
			iconObj.name = index.ToString();

		} else {
			// If the icon is already showing, its child 3 is hidden and its timer restarts in
			// place.
			iconObj.transform.GetChild (3).gameObject.SetActive (false);
		}
		
		float toolDurationTime = myToolService.GetToolDuration (tooltype);
		Debug.Log ("<color=red>ToolDuration</color> " + toolDurationTime);
		iconObj.GetComponent<ToolTimerSelfControl> ().StartCountDown (toolDurationTime);
		// Counts every call that reaches a timer, restarts included.
		index ++;
	}

	/// <summary>
	/// Returns the number of active icons under child 0.
	/// </summary>
	private int calculateCount(){
		int count = 0;

		for(int i = 0; i < transform.GetChild(0).childCount; i ++){
			if(transform.GetChild(0).GetChild(i).gameObject.activeSelf ){
				count++;
			}
		}
		return count;
	}

}

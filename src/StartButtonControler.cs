/*
 * Start button handler: Start caches the first child of the object named UIPreLoader, StartGame
 * shows it and starts a Normal mode game, and ToolReturnHome posts two notifications to leave the
 * tool page for home.
 */
using UnityEngine;

public class StartButtonControler : MonoBehaviour {
	 
	private GameObject preloader;
	
	// Use this for initialization
	void Start () {
		
		 preloader = GameObject.Find("UIPreLoader").transform.GetChild(0).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StartGame()
	{
		Debug.Log("clickstar!");
		
		preloader.SetActive(true);
		GameStarter.SharedGameStarter.StartGame((int)GameMode.Normal);
	}
	
	
    public void ToolReturnHome()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_TOOL_ACTIVE_CONTROLER);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_HOME_ACTIVE_SHOW); 
    }
	
	
}

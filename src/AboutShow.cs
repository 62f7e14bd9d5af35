using UnityEngine;

/// <summary>
/// Buttons on the settings screen that open the about panel and the disclaimer panel through
/// notifications.
/// </summary>
public class AboutShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //打开关于炫斗神武的界面
    void ShowAboutMessage()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_ABOUT_PANEL_SHOW);
    }

    //炫斗之神相关信息界面
    void MianZheShengMingShouw()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_MIAN_ZHESHENM_PAGE_SHOW);
    }
}

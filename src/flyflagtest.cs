using UnityEngine;
using System.Collections;

/// <summary>
/// Test trigger that posts a floating "skill activated" message.
/// </summary>
public class flyflagtest : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}

    /// <summary>
    /// Not called directly: reached by name, with SendMessage.
    /// </summary>
    void test(){
        Hashtable _body = new Hashtable();
        _body.Add(FlyFlagLabelControl.FLY_FLAG_MESSAGE, "技能发动");
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_FLY_FLAGE_MESSAGE, _body);
    }
}

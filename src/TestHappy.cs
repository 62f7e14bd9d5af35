/*
 * MonoBehaviour whose OnClick posts INGAME_ON_HAPPY through NotificationCenter's default center,
 * passing itself as sender.
 */
using UnityEngine;

public class TestHappy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	

	public void OnClick()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_ON_HAPPY);
	}
}

/*
 * Keeps an audio on/off toggle in step with the stored audio setting. Start listens for
 * UI_AUDIO_CLOSE and UI_AUDIO_OPEN, then applies the stored status: 1 turns audio on and any other
 * value turns it off. Afterwards it clears GeneralControler.cheatsList.
 */
using UnityEngine;

public class AudioActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_AUDIO_CLOSE);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_AUDIO_OPEN);
        int status = ServiceFactory.SharedFactory.GetUserInfoService().GetAudioStutas();
        if (status == 1)
        {
            OpenAudio();
        }
        else
        {
            CloseAudio();
        }
        // The list is cleared after the startup Open/Close call, so whatever that call leaves in
        // it is removed.
        GeneralControler.cheatsList.Clear();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OpenAudio()
    {

        // Child 0 is shown when audio is on and child 1 when it is off. The status is saved first
        // and then read back to set the volume.
        transform.GetChild(0).transform.gameObject.SetActive(true);
        transform.GetChild(1).transform.gameObject.SetActive(false);
        ServiceFactory.SharedFactory.GetUserInfoService().SetAudioStutas(1);
        UIAudioController.sharedUIAudio().SetAudioVolmes(ServiceFactory.SharedFactory.GetUserInfoService().GetAudioStutas());
        GeneralControler.CheatsAdd_1();
    }

    public void CloseAudio()
    {
        transform.GetChild(1).transform.gameObject.SetActive(true);
        transform.GetChild(0).transform.gameObject.SetActive(false);
        ServiceFactory.SharedFactory.GetUserInfoService().SetAudioStutas(0);
        UIAudioController.sharedUIAudio().SetAudioVolmes(ServiceFactory.SharedFactory.GetUserInfoService().GetAudioStutas());
        GeneralControler.CheatsAdd_1();
    }
}

using UnityEngine;

/// <summary>
/// Debug button that broadcasts the idle in-game notification when clicked.
/// </summary>
public class TestIdle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnClick()
    {
        // Passes this component as the sender, so observers of INGAME_ON_IDLE receive the button
        // as the source.
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_ON_IDLE);
    }
}

/*
 * Shows the user's diamond count in this object's UILabel, filled at Start and registered for the
 * diamond-refresh notification.
 */
using UnityEngine;

public class UITotalDiamond : MonoBehaviour
{
	void Start ()
	{
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_REFRESH_DIAMOND_COUNT, null);
		RefreshDiamondCount ();
	}
	
	void Update ()
	{
	
	}


    private void RefreshDiamondCount() {
        int _count = ServiceFactory.SharedFactory.GetUserInfoService ().GetDiamondCount ();
		gameObject.GetComponent<UILabel>().text = string.Empty + _count;
    }

}

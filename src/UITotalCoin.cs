/*
 * Shows the user's coin count in this object's UILabel, filled at Start and tied to the
 * coin-refresh notification.
 */
using UnityEngine;

public class UITotalCoin : MonoBehaviour
{
	void Start ()
	{
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.UI_REFRESH_COIN_COUNT);
		RefreshCoinCount ();
	}
	
	void Update ()
	{
	
	}

	void RefreshCoinCount ()
	{
		int _count = ServiceFactory.SharedFactory.GetUserInfoService ().GetCoinCount ();
		gameObject.GetComponent<UILabel> ().text = string.Empty + _count;
	}
}

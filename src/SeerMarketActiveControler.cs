/*
 * Shows or hides this object's first child, the market panel, through MarketShow and MarketHide,
 * after Start registers for the market show and hide notifications and caches that child.
 */
using UnityEngine;

public class SeerMarketActiveControler : MonoBehaviour {

	private GameObject marketController;
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.UI_MARKET_SHOW);
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.UI_MARKET_HIDE);

		marketController = transform.GetChild(0).gameObject;

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	     
	public void MarketShow()
	{
		marketController.SetActive(true);

	}
     
	public void MarketHide()
	{
		marketController.SetActive(false);
	}

}

using System.Collections;
using UnityEngine;

/// <summary>
/// Asks navigation to open the event market page.
/// </summary>
public class EventMarketButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void GotoEventMarket()
    {
        Hashtable data = new Hashtable();
        data.Add(NavigationController.CURRENT_NAVIGATION_KEY, NavigationStep.EVENT_MARKET);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW, data);

    }
}

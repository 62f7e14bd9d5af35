using UnityEngine;

/// <summary>
/// Forwards button messages to the BadgePageController on the parent, which must have that
/// component.
/// </summary>
public class BadgePageButton : MonoBehaviour
{	
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	//返回！
	void BadgePanelHide ()
	{
		transform.parent.GetComponent<BadgePageController> ().BadgePanelHide ();
	}

	//升级
	void UpgradeBadge ()
	{
		transform.parent.GetComponent<BadgePageController> ().UpgradeBadge ();
	}
}

/*
 * Plays a scripted scroll for a guide step. Each frame, until finished, it watches the first
 * touch: an upward swipe of 30 pixels or more from Began to Ended, or any left mouse press, starts
 * a 1.3-second scroll of the UIScrollView under the named event page. When the scroll ends, it
 * advances the guide, re-enables the parent's first two children and deactivates itself.
 */
using UnityEngine;
/// <summary>
/// brief:模拟ScrollView向上滑动
/// </summary>
public class SimulateScrollView : MonoBehaviour
{
	private const float targetTime = 1.3f;
	
	private Vector2 fingerStartPos;
	
	private bool isOver = false;
	
	private UIScrollView scrollView;

	private GameObject eventDetail;

	private bool isTween = false;

	private float tweenTime = 0;

	private float duration = 0;

	void Start ()
	{
		eventDetail = GameObject.Find ("EventDetailPage_ok_really");
	}

	void Update ()
	{
		if (isOver) {
			return;
		}

		if(scrollView == null)
		{
			// The scroll view is looked up on the first Update rather than in Start, and only
			// while it is still null.
			scrollView = eventDetail.transform.GetChild (0).GetChild(0).GetComponent<UIScrollView> ();
		}
		
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
			switch (touch.phase) {
			case TouchPhase.Began:
				{	
					fingerStartPos = touch.position;
				}
					break;
			case TouchPhase.Canceled:
			case TouchPhase.Moved:
					break;
			case TouchPhase.Ended:
				{
					if (touch.position.y - fingerStartPos.y >= 30) {
						isTween = true;

						transform.GetChild(0).gameObject.SetActive (false);
					}
				}
					break;
			}
		}
		
		//软件测试
		if (Input.GetMouseButtonDown (0)) {
					isTween = true;
		}
		if(isTween)
		{
			duration += Time.deltaTime;
			if(duration<targetTime)
			{
				// Each frame moves 426 * deltaTime / 1.3 upward, so the whole tween adds up to
				// about 426 units. At a deltaTime of 0.02 that is about 6.55 per frame.
				scrollView.MoveRelative (new Vector3 (0f, 426f * Time.deltaTime/targetTime, 0f));
			}
			else
			{
				// Setting isOver stops all further Update work.
				isTween = false; isOver = true; duration = 0;
				ToNextMission();
			}
		}
	}
	
	private void ToNextMission()
	{
		ServiceFactory.SharedFactory.GetGuideService().SetGuideStepToNext();
		// The finger animation is posted only if the guide index is not -1 after advancing.
		if(ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex()!=-1)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_START_MOVE_FINGER);
		}
		
		transform.parent.GetChild(0).gameObject.SetActive (true); 
		transform.parent.GetChild(1).gameObject.SetActive (true); 
		gameObject.SetActive(false);
	}
}

/*
 * Each INGAME_NEW_DISTANCE_REACHED notification slides a distance label in over 0.1 seconds and
 * back out 3 seconds later. The label reads 500, 1000, 1500 and so on, from a counter starting at
 * 1.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class MileageLabelControl : MonoBehaviour
{
	private Tweener mileageStartTweener;
	private Tweener mileageEndTweener;
	private UILabel mileageLabel;

	private Vector3 startPostion;
	private Vector3 targetPostion;

	private int distanceCount = 1;
	// Use this for initialization
	void Start ()
	{

		// Both X positions scale with the screen aspect over the reference. At 720×1280 the ratio
		// is 0.5625 / 0.5633803 ≈ 0.9984, so the target x is about 277.6.
		float screenAspect = Screen.width*1.0f/Screen.height;
		float referenceAspect = 0.5633803f;
		float localTargetX = (screenAspect/referenceAspect)*278f;
		float localStartX = (screenAspect/referenceAspect)*transform.localPosition.x;

		targetPostion = new Vector3 (localTargetX, 160f, 0f);
		startPostion = new Vector3 (localStartX, transform.localPosition.y, transform.localPosition.z);

		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_NEW_DISTANCE_REACHED);
		mileageLabel = transform.GetChild(0).GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void  NewDistanceReached(){
		mileageLabel.text = distanceCount*500 + "米";
		distanceCount++;
		mileageStartTweener = HOTween.To (transform, 0.1f, new TweenParms ().Prop ("localPosition", targetPostion,false).Ease(EaseType.Linear));
		Debug.Log("targetPostion move "+targetPostion);
		StartCoroutine (MileageLabelHide ());
	}

	IEnumerator MileageLabelHide(){
		yield return new WaitForSeconds(3f);
		mileageEndTweener = HOTween.To (transform, 0.1f,new TweenParms ().Prop ("localPosition", startPostion,false).Ease(EaseType.Linear));
		Debug.Log("targetPostion hide "+startPostion);
	}
}

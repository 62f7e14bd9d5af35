/*
 * Shows a message banner that slides in from x -400 to the centre in 0.3 seconds with ease-out,
 * holds for 2 seconds, then slides out to x 400 with ease-in; the text comes from the notification
 * data under FLY_FLAG_MESSAGE.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class FlyFlagLabelControl : MonoBehaviour
{
	private UILabel flyFlagLabel;
	private Tweener startTweener;
	private Tweener endTweener;

	private Vector3 startPostion;
	private Vector3 targetPostion;
	private Vector3 endPostion;
	public static string FLY_FLAG_MESSAGE = "FLY_FLAG_MESSAGE";
	// Use this for initialization
	void Start ()
	{
		startPostion = new Vector3 (-400f, 160f, 0f);
		targetPostion = new Vector3 (0f, 160f, 0f);
		endPostion = new Vector3 (400f, 160f, 0f);
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.INGAME_FLY_FLAGE_MESSAGE);
		flyFlagLabel = transform.GetChild (0).GetComponent<UILabel> ();

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void FlyFlagShow(Notification notif){
	    string message = notif.data[FLY_FLAG_MESSAGE].ToString();
		// Snaps back to the left start first, so a repeated show always slides in from off the
		// left edge.
		transform.localPosition = startPostion;
		flyFlagLabel.text = message;
		startTweener = HOTween.To (transform, 0.3f,new TweenParms ().Prop ("localPosition", targetPostion,false).Ease(EaseType.EaseOutQuad));
		StartCoroutine (FlyFlagLabelHide ());
	}

	IEnumerator FlyFlagLabelHide(){
		yield return new WaitForSeconds(2f);
		endTweener = HOTween.To (transform, 0.3f,new TweenParms ().Prop ("localPosition", endPostion,false).Ease(EaseType.EaseInQuad));
	}


}

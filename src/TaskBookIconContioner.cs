/*
 * Drives the task book icon: a looping pulse on the small icon, a tip marker on it, and a big-icon
 * intro that shrinks into the small icon and then advances the guide. Start subscribes to four
 * notifications and builds the pulse sequence without playing it; TaskBookTipRefresh decides
 * whether it plays. TaskBigIconShow starts the GotoNext coroutine, which calls ClickToSmall, whose
 * timer callback ShowRealIcon swaps the big icon for the small one.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TaskBookIconContioner : MonoBehaviour {
	
	Sequence mySequence;
	
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_TASK_BIG_ICON_SHOW);
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_TASK_ICON_HIDE);
		
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_TASK_BOOK_TIP_REFRESH);
    
	    NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_TASK_BOOK_SEQUENCE_STOP);
		
		// Loops forever: a 0.1 s scale up to 1.1, then a 0.8 s scale back to 1 that carries a 0.2
		// s delay.
		mySequence = new Sequence(new SequenceParms().Loops(-1, LoopType.Restart));
		mySequence.Append(HOTween.To(transform.GetChild(0).GetChild(2).transform, 0.1f, 
			new TweenParms()
    			.Prop("localScale", new Vector3(1.1f,1.1f,1.1f))
    			.Ease(EaseType.EaseOutCubic)));
		mySequence.Append(HOTween.To(transform.GetChild(0).GetChild(2).transform, 0.8f, 
			new TweenParms()
    			.Prop("localScale", new Vector3(1f,1f,1f))
    			.Ease(EaseType.Linear).
				Delay(0.2f)));
	}
	
	void TaskBookTipSequenceStop() {
		mySequence.Pause();
	}
	
	void TaskBookTipRefresh() {
		
		// The pulse plays while the main task step is below 10; from 10 on, the sequence is
		// killed.
		if(ServiceFactory.SharedFactory.GetTaskService().GetMainTasksStep() < 10) {
			mySequence.Play();
		}else if (mySequence != null){
		    mySequence.Kill();
		}
			
		bool isMainTaskComplete = ServiceFactory.SharedFactory.GetTaskService().GetTaskIsComplete((ServiceFactory.SharedFactory.GetTaskService().GetMainTasks().id));
		bool isDailyTaskComplete = ServiceFactory.SharedFactory.GetTaskService().GetDailyTaskTipMessage();
		
		// The tip marker shows when the main task is not complete or the daily tip flag is true.
		if(!isMainTaskComplete || isDailyTaskComplete) {
			transform.GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(true);
		}else{
			transform.GetChild(0).GetChild(2).GetChild(2).gameObject.SetActive(false);
		}
	}
	
	void TaskBigIconShow() {
		transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
	    StartCoroutine(GotoNext());
	}
	
	void TaskIconHide() {
		transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
	}
	
	void ClickToSmall() {
		GameObject bigIcon = transform.GetChild(0).GetChild(1).GetChild(0).gameObject;
        HOTween.To(bigIcon.transform, 
            0.7f, 
                              new TweenParms().
			                         Prop("localScale", Vector3.one).
			                         Ease(EaseType.Linear));
        // The target is the world position of the small icon's inner child, read once when the
        // tween is created.
        HOTween.To(bigIcon.transform,
                          0.7f,
                              new TweenParms().
			                         Prop("position", transform.GetChild(0).GetChild(2).GetChild(0).GetChild(0).position).
			                         Ease(EaseType.Linear));
		
		// Tweens the object's name to its own value, changing nothing; it acts as a 0.71 s timer
		// so ShowRealIcon runs just after the two 0.7 s tweens end.
		HOTween.To(gameObject, 
		    0.71f, 
		    new TweenParms()
		    .Prop("name", gameObject.name)
		    .OnComplete(ShowRealIcon));
	}
	
	void ShowRealIcon() {
		transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
		transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
	}

	IEnumerator GotoNext()
	{
	    yield return new WaitForSeconds(1);
	    //1秒后移动动画开始
	    ClickToSmall();
		// The second wait gives the shrink (about 0.71 s) time to finish before the guide moves
		// on; the finger animation starts only while the guide index is not -1.
		yield return new WaitForSeconds(1);
        ServiceFactory.SharedFactory.GetGuideService().SetGuideStepToNext();
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_HIDE_GUIDE_FINGER_PAGE);
        if (ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() != -1)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_START_MOVE_FINGER);
        }
	}
	
}

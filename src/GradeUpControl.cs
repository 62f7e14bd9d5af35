/*
 * Uses a score-multiplier tool at run start. Start hides the panel, moves the parent to y -420
 * when no DIE_RUSH tools are owned, and starts WaitPlayFX if any multiplier tools are owned. After
 * 2.1 seconds WaitPlayFX sets a flag, and on the first frame the player has control Update starts
 * the bonus, posts a score refresh, spends one tool and reports the KPI.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class GradeUpControl : MonoBehaviour
{
	private bool isGradeUpClicked = false;
	private UISprite timeSlier;
	private Tweener sliderTweenr;
	private float time = 10f;
	private Vector3 startPostion = new Vector3(0,-420f,0);

	// Use this for initialization
	void Start ()
	{
		// The sprite four children deep is the countdown bar that GradeUpButtonShow shrinks to
		// width 18 over 10 seconds.
		timeSlier = transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).GetComponent<UISprite> ();
		transform.GetChild(0).gameObject.SetActive(false);

		int gradeUpCount = CheckGradeUpCount();
		int startRushCount = CheckStartRushCount();
		if(startRushCount == 0){
			transform.parent.localPosition = startPostion;
		}
		if(gradeUpCount>0){
		    GradeUpToGo();
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isGradeUpClicked && Player.sharedPlayer().isControl) {
			Player.sharedPlayer().StartScoreMultiplierBonus();
			NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.UI_HOME_TEAM_SCORE_REFRESH);
			// Cleared before the tool is spent, so the bonus starts and the count drops by one
			// only once.
			isGradeUpClicked = false;
			ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.SCORE_MULTIPLIER_UP,-1);
			ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_SCORE_UP_EFFECTION,1);
		}
	}

	public void GradeUpToGo(){
		StartCoroutine(WaitPlayFX(null));
	}

	public int CheckGradeUpCount(){
		return ServiceFactory.SharedFactory.GetToolService().GetToolCount(TOOL_TYPE.SCORE_MULTIPLIER_UP);
	}

	public int CheckStartRushCount(){
		return ServiceFactory.SharedFactory.GetToolService().GetToolCount(TOOL_TYPE.DIE_RUSH);
	}

	public void GradeUpButtonShow(){
		sliderTweenr = HOTween.To (timeSlier, time, new TweenParms ().Prop("width",18,false).Ease(EaseType.Linear).OnComplete(GradeUpButtonHide));
	}

	public void GradeUpButtonHide(){
		transform.GetChild(0).gameObject.SetActive(false);
	}

	IEnumerator WaitPlayFX(GameObject fx){
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(2f);
		isGradeUpClicked = true;
		Player.sharedPlayer().isUseGradeUp = true;
		Destroy(fx);
	}
}

/*
 * Fires the start-of-run death rush once the player gains control. It spends a DIE_RUSH tool when
 * one is owned, or costs nothing when the skill service allows a free rush. Start reads the tool
 * counts, hides the button and arms the rush; Update waits for control and triggers the rush once.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class StartRushController : MonoBehaviour
{
	private bool isStartRushClicked;
	private UISprite timeSlier;
	private float time = 10f;
	private Tweener sliderTweenr;
	private bool isCanRushWithoutIcon;
	private Vector3 startPostion=new Vector3(0,-420,0);
	// Use this for initialization
	void Start ()
	{	
		timeSlier = transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).GetComponent<UISprite> ();
		
		int startRushCount = CheckStartRushCount ();
		int gradeUpCount = CheckGradeUpCount();
		if(gradeUpCount==0){
		// With no SCORE_MULTIPLIER_UP tools, the parent moves to the fixed start position.
		transform.parent.localPosition=startPostion;
		}
		transform.GetChild (0).gameObject.SetActive(false);
		if (startRushCount > 0) {
			StartRushToGo ();
		} 

		// Update uses this both to waive the tool cost and to rush when no tool is owned.
		isCanRushWithoutIcon=ServiceFactory.SharedFactory.GetSkillService().GetIfcanDierushFromMyserious();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isStartRushClicked && Player.sharedPlayer().isControl) {
			Player.sharedPlayer ().DeathRush ();
			isStartRushClicked = false;
			// A free rush spends no tool and does not count toward the task.
			if(!isCanRushWithoutIcon){
				ServiceFactory.SharedFactory.GetToolService ().AddToolCount (TOOL_TYPE.DIE_RUSH, -1);
				ServiceFactory.SharedFactory.GetTaskService ().OnKPIChanged (TaskService.TARGET_TYPE_START_SPRINT_USE, 1);
			}
			// Cleared so the free branch below does not rush a second time.
			isCanRushWithoutIcon=false;
		}else if(isCanRushWithoutIcon&&Player.sharedPlayer()!=null&&Player.sharedPlayer().isControl){
			if(Player.sharedPlayer()!=null ){
				Player.sharedPlayer ().DeathRush ();
				isCanRushWithoutIcon=false;
				transform.GetChild (0).gameObject.SetActive(false);
			}
			
		}
	}

	public void StartRushToGo ()
	{
		isStartRushClicked = true;
	}
	
	public int CheckStartRushCount ()
	{
		return ServiceFactory.SharedFactory.GetToolService ().GetToolCount (TOOL_TYPE.DIE_RUSH);
	}
	
	public int CheckGradeUpCount ()
	{
		return ServiceFactory.SharedFactory.GetToolService ().GetToolCount (TOOL_TYPE.SCORE_MULTIPLIER_UP);
	}
	
	public void StartRushButtonShow ()
	{
		// Shrinks the timer bar to width 18 over ten seconds, then hides the button.
		sliderTweenr = HOTween.To (timeSlier, time, new TweenParms ().Prop ("width", 18, false).Ease (EaseType.Linear)	
		                               .OnComplete (StartRushButtonHide));
	}
	
	public void StartRushButtonHide ()
	{
		transform.GetChild (0).gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Hides the button after 0.1 s and destroys the effect two seconds later.
	/// </summary>
	IEnumerator WaitPlayFX (GameObject fx)
	{
		yield return new WaitForSeconds (0.1f);
		transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (2f);
		Destroy (fx);
	}
}

/*
 * In badge game mode, draws a percentage label for the first badge task that is not yet complete,
 * using the task list loaded once in Start for the badge level at that time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BadgeTasksProgress : MonoBehaviour {
	private IList<Task> currentBadgeTasks;
	// Use this for initialization
	void Start () {
	   int badgeLevel = ServiceFactory.SharedFactory.GetBadgeService().GetBadgeLevel();
		currentBadgeTasks = ServiceFactory.SharedFactory.GetTaskService().GetBadgeTasks(badgeLevel);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		int currentGameMode = ServiceFactory.SharedFactory.GetGameModeService().GetCurrentGameMode();
		if(currentGameMode == (int)GAME_MODE_TYPE.GAME_MODE_BADGE){
			// Stays 0 when every task is complete, so the first task's progress is shown then.
			int currentTaskCursor = 0;
			for(int i = 0;i<currentBadgeTasks.Count;i++){
				if(!ServiceFactory.SharedFactory.GetTaskService().GetTaskIsComplete(currentBadgeTasks[i].id)){
					currentTaskCursor = i;
					break;
				}
			}
			
			int currentCounter = ServiceFactory.SharedFactory.GetTaskService().GetTaskProgressCurrentCount(currentBadgeTasks[currentTaskCursor].id);
			int maxCounter = currentBadgeTasks[currentTaskCursor].targetCount;
			// For example, a count of 3 against a target of 10 gives 0.3, drawn as "30%".
			float progress = (currentCounter * 1.0f)/maxCounter ;

			GUI.Label(new Rect(275,20,200,50),progress*100+"%");
		}
	}
}

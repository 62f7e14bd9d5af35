/*
 * Runs the opening sequence of a run once game initialisation completes: it hides the loading
 * cover, stops camera following and player control, plays the player and camera intro animations,
 * and after a five-second coroutine wait hands control back in SetSpeed. Start must run first,
 * because it caches the parent panel that SetSpeed and GameUIModeSwitcher use. The tail container
 * hidden at the start of ShowGameStart is shown again in SetSpeed. In challenge mode,
 * GameUIModeSwitcher picks the current badge task, and SetData turns a task into label text and a
 * remaining count.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIStartGameCountDown : MonoBehaviour
{
	GameObject cover;
	GameObject playingUIPanel;

    private GameObject eventPlayingUIPanel;
    private GameObject mainTaskPanel;
    private Task currentTask;
    
    void Start ()
	{
		// Looked up by name, so it can be null; GameInitComplete checks for that before hiding it.
		cover = GameObject.Find ("SeerLoadingCover");
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.INGAME_GAME_INIT_COMPLETE);
        // This component sits directly under the playing UI panel, and later calls reach that
        // panel's children by index.
        playingUIPanel = transform.parent.gameObject;
	}
	
	public void Update ()
	{
    }

	private void GameInitComplete ()
	{	
		if (cover != null) {
			cover.SetActive (false);
		}
        
        ShowGameStart ();
	}

    public void ShowGameStart ()
	{
        // A missing path is only logged, and the intro still goes ahead.
        if (Player.sharedPlayer ().roadFollower.pathScript == null) {
            Debug.LogError("game started but road-vvv trigger is not triggered!");
        }

        // Following and control stay off until SetSpeed restores them after the intro.
        Player.sharedPlayer ().roadFollower.followCamera.shouldFollowCamera = false;
        Player.sharedPlayer ().isControl = false;

        // 小猫入场动画和飞机入场动画
        Player.sharedPlayer ().transform.GetChild (3).GetComponent<Animation>().Play ("playerStartGame");
        if (ServiceFactory.SharedFactory.GetTailService ().GetUsedTail () != null) {
            // A used tail is hidden during the intro animation; SetSpeed checks the same condition
            // and shows it again.
            Player.sharedPlayer ().transform.GetChild (3).FindChild ("tailContainer").gameObject.SetActive(false);
        }
        Camera.main.transform.parent.gameObject.GetComponent<Animation> ().Play ("startCamera");

        NotificationCenter.DefaultCenter.PostNotification (this, NotificationConstant.INGAME_ON_HAPPY);

        StartCoroutine(PlayStartAnimationWithDelay());

        // The player needs at least two AudioSource components, because the first two are enabled
        // by index.
        AudioSource[] audios = Player.sharedPlayer ().gameObject.GetComponents<AudioSource> ();
        audios[0].enabled = true;
        audios[1].enabled = true;

        GameUIModeSwitcher ();
        RefreshGameMainTask ();
    }

	public void PlayAnimation() {
		// Turning the child off and on again makes it restart as if newly enabled.
		transform.GetChild(0).gameObject.SetActive(false);
		transform.GetChild(0).gameObject.SetActive(true);
		
		// The whole countdown object is destroyed 15 seconds after the animation starts.
		Destroy(gameObject, 15);
	}
	
	IEnumerator PlayStartAnimationWithDelay() {
		// Five seconds gives the intro animations time to play before speed and control come back.
		yield return new WaitForSeconds(5);
		
		// 打开冒烟的粒子效果
		Player.sharedPlayer().transform.GetChild(3).GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(true);
		SetSpeed ();
	}

    public void PlayStartAnimation()
    {
        // 演出时间，飞机出现后，开一小会的飞机动画
        HOTween.To(this, 0.7f, (new TweenParms()).Prop("name", name).Ease(EaseType.Linear).OnComplete(PlayAnimation));

        HOTween.To(this, 2.3f, (new TweenParms()).Prop("name", name).Ease(EaseType.Linear).OnComplete(SetSpeed));
    }
    public void SetSpeed ()
	{
		Player.sharedPlayer ().roadFollower.followCamera.shouldFollowCamera = true;

        // Levels whose name starts with the tutorial prefix keep player control off.
        if (!Player.sharedPlayer().levelManager.GetCurrentLevel().StartsWith("lv_seer_tutorial")) {
            Player.sharedPlayer().isControl = true;
        }

        // Restores the speed from speedBackup, then places the follower at proportion 0.1.
        Player.sharedPlayer ().roadFollower.speed = Player.sharedPlayer ().roadFollower.speedBackup;
        Player.sharedPlayer ().roadFollower.setCurrentProportion (0.1f);
        if (ServiceFactory.SharedFactory.GetTailService ().GetUsedTail () != null) {
            Player.sharedPlayer ().transform.GetChild (3).FindChild ("tailContainer").gameObject.SetActive(true);
        }

        playingUIPanel.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
    }

    public void GameUIModeSwitcher()
    {
        int mode = ServiceFactory.SharedFactory.GetGameModeService().GetCurrentGameMode();
        switch (mode)
        {
            // Challenge mode hides panel children 1, 3 and 4; every other mode leaves the panel as
            // it is.
            case GameModeService.CHALLANGE_MODE:
                playingUIPanel.transform.GetChild(1).gameObject.SetActive(false);
                playingUIPanel.transform.GetChild(3).gameObject.SetActive(false);
                playingUIPanel.transform.GetChild(4).gameObject.SetActive(false);                 

                IList<Task> tasks = ServiceFactory.SharedFactory.GetTaskService().GetBadgeTasks(ServiceFactory.SharedFactory.GetBadgeService().GetBadgeLevel());
                
                int _index = 0;
                // Takes the first badge task that is not complete; if every task is complete,
                // _index stays 0 and the first task is used.
                for (int i = 0; i < tasks.Count; i++)
                {
                    if (!ServiceFactory.SharedFactory.GetTaskService().GetTaskIsComplete(tasks[i].id))
                    {
                         _index = i;
                        break;
                    }
                }
                currentTask = tasks[_index];

                string iconName = string.Empty;
                string discName = string.Empty;
                string unitName = string.Empty;
                int currentCount = 0;
                SetData(currentTask,ref iconName,ref discName,ref unitName,ref currentCount);

                Debug.Log(currentCount + "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz " + currentTask.id + " " + _index);

                break;
            default:
                break;
        }
    }

    public void RefreshInGameUIChallengeCount()
    {
        Debug.Log(ServiceFactory.SharedFactory.GetTaskService().GetTaskProgressCurrentCount(currentTask.id).ToString() + "zzzzzzzzzzzzzzzzzzzzz " + currentTask.id + " ");
    }

    public void RefreshGameMainTask()
    {
        Task _mainTask = ServiceFactory.SharedFactory.GetTaskService().GetMainTasks();
        int currentCount = ServiceFactory.SharedFactory.GetTaskService().GetTaskProgressCurrentCount(_mainTask.id);
        // The cast avoids integer division: 3 done out of 10 gives 0.3, not 0.
        float progress = (float)currentCount / _mainTask.targetCount;
        Sequence _sequence = new Sequence();
        _sequence.Play();
    }

    /// <summary>
    /// Task types are checked in order, and type "0" is told apart by task id (1007 or 1011); any
    /// other type logs a message and gets placeholder text.
    /// </summary>
    private void SetData(Task task, ref string icon, ref string disc, ref string unit, ref int currentCount)
    {
        if (task.targetType == "42")
        {
            icon = "huizhang_yuanxingzhuangshi";
            unit = "米";
            disc = "奔跑米数剩余";
        }
        else if (task.targetType == "0" && task.id == 1007)
        {
            icon = "huizhang_yuanxingzhuangshi";
            unit = "枚";
            disc = "双倍金币剩余";
        }
        else if (task.targetType == "10")
        {
            icon = "huizhang_yuanxingzhuangshi";
            unit = "枚";
            disc = "撞飞障碍剩余";
        }
        else if (task.targetType == "8") {
            icon = "huizhang_yuanxingzhuangshi";
            unit = "枚";
            disc = "跳跃障碍剩余";
        }
        else if (task.targetType == "9")
        {
            icon = "huizhang_yuanxingzhuangshi";
            unit = "枚";
            disc = "下滑障碍剩余";
        }
        else if (task.targetType == "66")
        {
            icon = "huizhang_yuanxingzhuangshi";
            unit = "枚";
            disc = "击败BOSS剩余";
        }
        else if (task.targetType == "0" && task.id == 1011)
        {
            icon = "huizhang_yuanxingzhuangshi";
            unit = "枚";
            disc = "海面金币剩余";
        }
        else {
            Debug.Log("<color=teal>徽章资料识别错误,请通知程序</color> ");
            icon = "huizhang_yuanxingzhuangshi";
            unit = "修改中";
            disc = "识别错误";
        }
        // Remaining count is target minus progress, for example 500 − 120 = 380.
        currentCount = task.targetCount - ServiceFactory.SharedFactory.GetTaskService().GetTaskProgressCurrentCount(task.id);
    }
}

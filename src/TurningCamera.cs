/*
 * Handles camera moves on turns. While a turning path runs, Update slides CameraPositionX back to
 * 0 in step with turn progress. StartTurnCamera and EndTurnCamera tween FollowCamera's yaw, pitch
 * and backward out and back, and EndTurnCamera restores the values saved by the last
 * StartTurnCamera.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class TurningCamera : MonoBehaviour {
	
	private RoadFollower roadFollower ;
	private FollowCamera followCamera;
	private bool isTurning;
	private float cameraPositionXBackup;
	private float yawBackup;
	private float pitchBackup;
	private float distanceBackup;
	private float heightBackup;
	private float backwardBackup;
	private float localOffsetZBackup;

	public bool hasSwayedCamera;
	public bool hasEndSwayCamera;

	// Use this for initialization
	void Awake () {
	

		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_START_ON_TURNING_PATH);
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_FINISH_ON_TURNING_PATH);
	}
	
	// Update is called once per frame
	void Update () {
		if (isTurning) {
			if (roadFollower == null){
				roadFollower = Player.sharedPlayer().roadFollower;
				followCamera = Player.sharedPlayer().roadFollower.GetComponent<FollowCamera>();
			}

			if (Player.sharedPlayer().isFreezeLeftRight ()) {
				// A linear slide from the saved x to 0: a backup of 2 at progress 0.25 gives 1.5.
				Player.sharedPlayer().CameraPositionX = cameraPositionXBackup + (0 - cameraPositionXBackup) * roadFollower.getTurningProgress();
			}

			// Turning ends at progress 0.99, so x stops at 1% of the backup rather than exactly 0.
			if (roadFollower.getTurningProgress() >= 0.99){
				finishOnTurningPath();
			}
		}
	}

	void startOnTurningPath (){
		isTurning = true;
		cameraPositionXBackup = Player.sharedPlayer().CameraPositionX; 
	}

	void finishOnTurningPath(){
		isTurning  = false;
		Debug.Log("end turn");
		Debug.Log(Player.sharedPlayer().isFreezeLeftRight());
	}


	public void StartTurnCamera(float yaw, float pitch, float backward, float transitionTime){
		hasSwayedCamera = true;

		FollowCamera followCamera  = Player.sharedPlayer().roadFollower.followCamera;
		// Scales tween time by 25/speed: at speed 50 a transition of 2 takes 1 second, so faster
		// runs sway quicker.
		float time = 1.0f / (Player.sharedPlayer().roadFollower.speed / 25.0f);

		yawBackup = followCamera.yaw;
		HOTween.To(followCamera, transitionTime * time, new TweenParms().Prop("yaw", yaw));

		pitchBackup = followCamera.pitch;
		HOTween.To(followCamera, transitionTime * time, new TweenParms().Prop("pitch", pitch));

		backwardBackup = followCamera.backward;
		HOTween.To(followCamera, transitionTime * time, new TweenParms().Prop("backward", backward));
	}

	public void EndTurnCamera(float transitionTime){
		hasEndSwayCamera = true;
		FollowCamera followCamera  = Player.sharedPlayer().roadFollower.followCamera;
		float time = 1.0f / (Player.sharedPlayer().roadFollower.speed / 25.0f);
		
		HOTween.To(followCamera, transitionTime * time , new TweenParms().Prop("yaw", yawBackup));
		HOTween.To(followCamera, transitionTime * time, new TweenParms().Prop("pitch", pitchBackup));
		HOTween.To(followCamera, transitionTime * time, new TweenParms().Prop("backward", backwardBackup));
	}
}

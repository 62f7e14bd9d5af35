/*
 * Builds, runs and removes the boss encounter. CreatBoss loads the boss container under the
 * player's parent and names it "Boss", which other scripts look up to find the model at child 0.
 * It then adds the model and the health bar under PlayingUI, and starts the move loop and the
 * intro. Each AttackBoss shortens the bar with a tween whose completion calls BossDie. BossDie
 * ends the fight once the bar is at its minimum width or boss mode is off, stopping the loop and
 * playing the exit.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class BossController : MonoBehaviour
{

	private bool isCutBlood;

	private GameObject bloodUI;

	private GameObject bossModel;

	private GameObject playingUI;

	private UISprite bloodSprite;

	private GameObject bossObj;


	private Vector3 BOSS_Position = new Vector3(0,8.4f,50.0f);
	private Vector3 BOSS_Rotation = new Vector3(4.050f,0,0);
	private Vector3 BOSS_Scale = new Vector3(4.00f,4.00f,4.00f);

	private int BOSS_MaxBlood = 8;
	private int BLOOD_WIDTH = 538;

	/// <summary>
	/// Seconds waited between random move clips.
	/// </summary>
	private int bossMoveTimeSpace = 8;

	void Start ()
	{
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_ATTACK_BOSS);
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_BOSS_CHANGE_GROUND_LEVEL);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void CreatBoss(){
		bossObj = Instantiate(Resources.Load("PrimitiveObjects/InGameCharacters/BossContioner")) as GameObject;
		bossObj.transform.parent = Player.sharedPlayer().transform.parent;
		bossObj.name = "Boss";
        bossObj.transform.localPosition = BOSS_Position;
        bossObj.transform.localEulerAngles = BOSS_Rotation;
        bossObj.transform.localScale = BOSS_Scale;

        bossModel = (GameObject)Instantiate(Resources.Load("PrimitiveObjects/InGameCharacters/character"+9));
        bossModel.transform.GetChild(0).gameObject.SetActive(false);
		bossModel.transform.GetChild (2).gameObject.SetActive (false);
        bossModel.transform.parent = bossObj.transform.GetChild(0);
        bossModel.transform.localPosition = Vector3.zero;
        bossModel.transform.localEulerAngles = new Vector3(0,-180,0);
        bossModel.transform.localScale = Vector3.one;

		playingUI = GameObject.Find("PlayingUI");
		bloodUI = (GameObject)Instantiate(Resources.Load("UI/BossUI"));
		bloodUI.transform.parent = playingUI.transform;
		bloodUI.transform.localPosition = Vector3.zero;
		bloodUI.transform.localScale = Vector3.one;

		// Started by name so that BossDie can stop it with StopCoroutine under the same name.
		StartCoroutine("PlayBossAnimation");
		StartCoroutine (BossIn ());
	}

	public void ChangeBossGroundLevel(){
		// Tweens only y, to the base height 8.4 plus the player's current ground level, over 0.5
		// seconds.
		HOTween.To (bossObj.transform,0.5f,new TweenParms().Prop("localPosition",new Vector3(bossObj.transform.localPosition.x,BOSS_Position.y + Player.sharedPlayer().currentGroundLevel,bossObj.transform.localPosition.z)));
	}

	public void AttackBoss(){
			if (!Player.sharedPlayer ().GetIsBossMod ())
				return;
			bloodSprite = bloodUI.transform.GetChild (0).GetChild (0).GetComponent<UISprite> ();
			 
			// Each hit removes (int)(538 / 8) = 67 pixels, so eight hits remove 536.
			HOTween.To (bloodSprite, 0.5f, new TweenParms ().Prop ("width", bloodSprite.width - (int)((BLOOD_WIDTH * 1.0f) / BOSS_MaxBlood)).OnComplete (BossDie));
	}


	private IEnumerator PlayBossAnimation(){
		// Pause is checked before the wait, so a pause that starts during the 8 seconds does not
		// stop the next clip; while paused the loop retries every 2 seconds.
		if(!Player.sharedPlayer().isPause) {
          yield return new WaitForSeconds(bossMoveTimeSpace);
		  // Clip names run BossMove1..BossMoveN, where N is the clip count on the animation less its BossIn clip.
		  int index = Random.Range(1,bossObj.transform.GetChild(0).GetComponent<Animation>().GetClipCount());
		  bossObj.transform.GetChild(0).GetComponent<Animation>().Play("BossMove"+index);
		}
		else{
		 	yield return new WaitForSeconds(2);
		}
		// Restarts itself by name, which keeps the loop stoppable by
		// StopCoroutine("PlayBossAnimation").
		StartCoroutine("PlayBossAnimation");
	}

	public void BossDie(){
		if ((bloodSprite.width > bloodSprite.minWidth) && Player.sharedPlayer().GetIsBossMod())
			return;
		StopCoroutine("PlayBossAnimation");
		Player.sharedPlayer().SetIsBossMod (false);
		StartCoroutine (BossOut ());
	}


	private IEnumerator BossIn(){
		// Waits one frame, then stops camera follow while the camera clip plays and the boss
		// enters; following resumes after 2.7 seconds in all.
		yield return null;
		Player.sharedPlayer().roadFollower.followCamera.shouldFollowCamera = false;
		Camera.main.GetComponent<Animation>().Play("BossInCamera");
		yield return new WaitForSeconds(0.5f);
		bossObj.transform.GetChild(0).GetComponent<Animation>().Play("BossIn");
		yield return new WaitForSeconds(2.2f);
		Player.sharedPlayer().roadFollower.followCamera.shouldFollowCamera = true;
	}

	private IEnumerator BossOut(){
		yield return null;
		Player.sharedPlayer().roadFollower.followCamera.shouldFollowCamera = false;
		Camera.main.GetComponent<Animation>().Play("BossInCamera");
		yield return new WaitForSeconds(0.5f);
		
		NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.INGAME_ON_EXPRESSION_DIE);
		yield return new WaitForSeconds(2.2f);
		Player.sharedPlayer().roadFollower.followCamera.shouldFollowCamera = true;
		// Boss, bar and this component are removed only after camera follow is restored.
		Destroy(bossObj);
		Destroy(bloodUI);
		Destroy(this);
	}
}

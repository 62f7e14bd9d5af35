/*
 * Runs the revive offer shown after the player dies, choosing between a tool revive, a paid revive
 * panel and the final death. StartRebirth picks the first offer still open: with a LIFE_RELAY tool
 * it shows a three-second draining bar plus a parallel three-second timer that calls StartRebirth
 * again; otherwise it hides the HUD and shows the paid panel; with nothing left it calls
 * ActualDie. A tool click or a confirmed REBIRTH payment uses up that offer, re-arms the others
 * through Recoverchance, hides the page and revives the player through a coroutine. The chance and
 * clicked flags are kept across every death in the run.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class RebirthPageController : MonoBehaviour
{
	/// <summary>
	/// Length in seconds of both countdown tweens started by StartRebirth.
	/// </summary>
	private const float COUNT_DOWN_TIME = 3;
	public static string PAY_FOR_REBIRTH_COUNT_KEY = "PAY_FOR_REBIRTH_COUNT_KEY";
	/// <summary>
	/// Whether each offer may still be shown on this death; StartRebirth and the tween callbacks
	/// clear them, and Recoverchance sets them again.
	/// </summary>
	private bool toolRebirthChance;
	private bool toolDieRushChance;
	private bool diamondRebirthChance;
	/// <summary>
	/// Starting width of the countdown bar; the tween shrinks it from this value to 18.
	/// </summary>
	private const int BLOOD_MAX_LENGTH = 120;
	/// <summary>
	/// Set once the matching option has been used; nothing here resets them, so Recoverchance stops
	/// re-arming a tool offer after its first use.
	/// </summary>
	private bool isClickedToolRebirth;
	private bool isClickedToolDieRush;
	private bool isClickedDiamondRebirth;
	private GameObject objToolRebirth;
	private GameObject objToolDierush;
	private GameObject objDiamondRebirth;
	private GameObject seerRebrith;
	private GameObject objNormalRebirth;
	private Tweener WaitTimeToolRebirth;
	private Tweener WaitTimeToolDieRush;
	private Tweener WaitTimeDiamondRebirth;
	private Tweener WaitTimeNormalRebirthContinue;
	private UISprite expWidth1TRebirth;
	private UISprite expWidth2DieRush;
	private UILabel diamondRebirthNeedCount;
	/// <summary>
	/// Price label values indexed by diamondRebirthIndex, which RebirthSuccess clamps to 0..4.
	/// </summary>
	private int[] needDiamondToRebirth = {30,30,30,30,30};
	private IconCutOffBlendModifier circle;
	private GameObject pauseButton;
	private GameObject score;
	private GameObject rank;
	private GameObject coin;
	private GameObject beiShouController;
	public GameObject gameobjectNewTransform;
	private int diamondRebirthIndex;
	/// <summary>
	/// Despite its name, this marks a payment as pending: the pay result handlers ignore
	/// notifications unless it is true, and SeerReberth starts no new payment while it is set.
	/// </summary>
	private bool isPaySuccess;

	// Use this for initialization
	void Start ()
	{
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.SEER_PAY_GAME_FAILED);
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.SEER_PAY_GAME_CANCEL);
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.SEER_PAY_GAME_SUCCESS);
		isPaySuccess = false;
		diamondRebirthIndex = 0;
		toolRebirthChance = true;
		toolDieRushChance = true;
		diamondRebirthChance = true;
		isClickedToolRebirth = false;
		isClickedToolDieRush = false;
		isClickedDiamondRebirth = false;
		
		
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.INGAME_REBIRTH_PAGE_SHOW);
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.INGAME_REBIRTH_PAGE_HIDE);
		
		// Children are found by index, so the prefab order must match: child 0 holds the tool
		// rebirth and die-rush buttons, child 1 the diamond panel and child 2 the paid panel, and
		// the HUD items come from the parent's child 1.
		objToolRebirth = transform.GetChild (0).GetChild (0).gameObject;
		objToolDierush = transform.GetChild (0).GetChild (1).gameObject;
		objDiamondRebirth = transform.GetChild (1).gameObject;
		seerRebrith = transform.GetChild (2).gameObject;
		objNormalRebirth = transform.GetChild (0).gameObject;
		
		expWidth1TRebirth = objToolRebirth.transform.GetChild (0).GetComponent<UISprite> ();
		expWidth2DieRush = objToolDierush.transform.GetChild (0).GetComponent<UISprite> ();
		diamondRebirthNeedCount = objDiamondRebirth.transform.GetChild (1).GetChild (0).GetChild (0).GetComponent<UILabel> ();
		diamondRebirthNeedCount.text = needDiamondToRebirth [diamondRebirthIndex].ToString ();
		circle = objDiamondRebirth.transform.GetChild (0).GetComponent<IconCutOffBlendModifier> ();
		circle.gameObject.renderer.material.renderQueue = 1000;
		// Helper object that ReberthAtRelivePoint uses to record the pose at death.
		gameobjectNewTransform = new GameObject ("objrelive");
		pauseButton = transform.parent.transform.GetChild (1).transform.GetChild (0).gameObject;
		score = transform.parent.transform.GetChild (1).transform.GetChild (1).gameObject;
		rank = transform.parent.transform.GetChild (1).transform.GetChild (2).gameObject;
		coin = transform.parent.transform.GetChild (1).transform.GetChild (3).gameObject;
		beiShouController = transform.parent.transform.GetChild (1).transform.GetChild (4).gameObject;
		
	}
	
	public void StartRebirth ()
	{

		// This is cleared before any check, so the two-button layout below is never chosen and
		// both buttons end up centered.
		toolDieRushChance = false;
		int toolRebirthCount = ServiceFactory.SharedFactory.GetToolService ().GetToolCount (TOOL_TYPE.LIFE_RELAY);
		if (toolRebirthChance && toolRebirthCount > 0) {
			
			objNormalRebirth.SetActive (true);
			objToolDierush.SetActive (false);
			seerRebrith.SetActive (false);
			
			objToolRebirth.SetActive (false);
			
			if (toolRebirthChance) {
				objToolRebirth.SetActive (true);
				expWidth1TRebirth.width = BLOOD_MAX_LENGTH;
				// Shrinks the bar width from 120 to 18 over three seconds; when it completes, the
				// tool offer is withdrawn.
				WaitTimeToolRebirth = HOTween.To (expWidth1TRebirth, COUNT_DOWN_TIME, new TweenParms ().Prop ("width", 18, false).Ease (EaseType.Linear)	
				                                  .OnComplete (ToolRebirthContinue));
			}
			
			if (toolRebirthChance && toolDieRushChance) {
				
				objToolRebirth.transform.localPosition = new Vector3 (-100, 0, 0);
				objToolDierush.transform.localPosition = new Vector3 (100, 0, 0);
			} else {
				
				objToolRebirth.transform.localPosition = Vector3.zero;
				objToolDierush.transform.localPosition = Vector3.zero;
			}
			
			// Tweening the name to its current value only serves as a three-second timer. Its
			// completion re-enters StartRebirth, which falls through to the paid panel once the
			// tool offer has been withdrawn.
			WaitTimeNormalRebirthContinue = HOTween.To (this, COUNT_DOWN_TIME, new TweenParms().Prop("name",transform.name,false).Ease (EaseType.Linear)
			                                            .OnComplete (NormalRebirthContinue));
		} else if (diamondRebirthChance) {
			
			// Fetched again from the parent's child 1 if the cached reference is missing.
			if (pauseButton == null) {
				pauseButton = transform.parent.transform.GetChild (1).transform.GetChild (0).gameObject;
			}
			// Hides the HUD while the paid panel is up; DiamondRebirthContinue and RebirthSuccess
			// show it again.
			pauseButton.SetActive (false);
			score.SetActive (false);
			rank.SetActive (false);
			coin.SetActive (false);
			beiShouController.SetActive (false);
			
			objToolDierush.SetActive (false);
			objToolRebirth.SetActive (false);
			seerRebrith.SetActive(true);
		} else {
			// No offer is left, so the player dies for good.
			GotoResult();
		}
	}
	
	public void ToolRebirthContinue ()
	{
		toolRebirthChance = false;
	}
	
	public void ToolDieRushContinue ()
	{
		toolDieRushChance = false;
	}
	
	public void NormalRebirthContinue ()
	{
		StartRebirth ();
	}
	
	/// <summary>
	/// Declines the paid revive. It restores the HUD, withdraws the diamond offer and re-enters
	/// StartRebirth, which ends the run unless a tool offer remains.
	/// </summary>
	public void DiamondRebirthContinue ()
	{
		pauseButton.SetActive (true);
		score.SetActive (true);
		rank.SetActive (true);
		coin.SetActive (true);
		beiShouController.SetActive (true);
		
		diamondRebirthChance = false;
		
		StartRebirth ();
	}
	
	private void RebirthPageShow ()
	{
		StartRebirth ();
	}
	
	/// <summary>
	/// Hides every offer panel without changing the chance flags.
	/// </summary>
	private void RebirthPageHide ()
	{
		objToolRebirth.SetActive (false);
		objToolDierush.SetActive (false);
		seerRebrith.SetActive (false);
		objNormalRebirth.SetActive (false);
		
	}
	
	/// <summary>
	/// Uses a LIFE_RELAY tool. Both timers are paused so neither fires after the choice, one tool
	/// is spent and the use is recorded. The clicked flag is set before Recoverchance, so this
	/// offer is not re-armed.
	/// </summary>
	public void toolRebirthButtonClick ()
	{
		WaitTimeNormalRebirthContinue.Pause ();
		
		WaitTimeToolRebirth.Pause ();
		
		ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.LIFE_RELAY,-1);
		Player.sharedPlayer ().GetComponent<InGameStats> ().UpdateStats (TaskService.TARGET_TYPE_LIFE_JIELI_USE, 1);
		isClickedToolRebirth = true;
		Recoverchance ();
		toolRebirthChance = false;
		RebirthPageHide ();
		Reberth ();
	}
	
	/// <summary>
	/// Chooses the die-rush option. It pauses both timers and marks the option used so
	/// Recoverchance leaves it off, then starts the rush instead of a revive; no tool count changes
	/// here.
	/// </summary>
	public void toolDierushButtonClick ()
	{
		WaitTimeToolRebirth.Pause ();
		
		WaitTimeNormalRebirthContinue.Pause ();
		
		isClickedToolDieRush = true;
		Recoverchance ();
		
		
		toolDieRushChance = false;
		RebirthPageHide ();
		DeathRush ();
	}
	
	/// <summary>
	/// Only sets the pending flag, so the pay result handlers accept the next result; no payment is
	/// requested here.
	/// </summary>
	public void DiamondRebirthButtonClick ()
	{
		isPaySuccess = true;
	}
	
	public void SeerGamePaySuccess (Notification notif)
	{
		Debug.LogError ("chenggong11111111111");
		if (!isPaySuccess) {
			return;
		}
		
		Debug.LogError ("chenggong");
		// The item type arrives as a string under PayItemType. Enum.Parse throws if it is not a
		// member name, and a result for any other item leaves the flag set.
		PayItemType type = (PayItemType)(System.Enum.Parse (typeof(PayItemType), notif.data ["PayItemType"].ToString ()));
		Debug.LogError ("chenggong................" + type.ToString ());
		if (type == PayItemType.REBIRTH) {
			// Restores the time scale that SeerReberth set to 0 before paying.
			Time.timeScale = 1;
			RebirthSuccess ();
			isPaySuccess = false;
			ConmonPop.passShowSimpleMessage (this, new Vector3 (0, 0, 0), "支付成功", false);
		}
		
	}
	
	public void SeerGamePayFailed (Notification notif)
	{
		Debug.LogError ("shibai111111111111111");
		if (!isPaySuccess) {
			return;
		}
		
		Debug.LogError ("shibai");
		PayItemType type = (PayItemType)(System.Enum.Parse (typeof(PayItemType), notif.data ["PayItemType"].ToString ()));
		Debug.LogError ("shibai................" + type.ToString ());
		if (type == PayItemType.REBIRTH) {
			Time.timeScale = 1;
			isPaySuccess = false;
			ConmonPop.passShowSimpleMessage (this, new Vector3 (0, 0, 0), "支付失败", false);
		}
	}
	
	public void SeerGamePayCancle (Notification notif)
	{
		Debug.LogError ("cancle1111111111");
		if (!isPaySuccess) {
			return;
		}
		
		Debug.LogError ("cancle");
		PayItemType type = (PayItemType)(System.Enum.Parse (typeof(PayItemType), notif.data ["PayItemType"].ToString ()));
		Debug.LogError ("cancle................" + type.ToString ());
		if (type == PayItemType.REBIRTH) {
			Time.timeScale = 1;
			isPaySuccess = false;
			ConmonPop.passShowSimpleMessage (this, new Vector3 (0, 0, 0), "取消了支付", false);
		}
	}
	
	/// <summary>
	/// Starts one paid revive: it freezes the game with timeScale 0 and requests the item. One of
	/// the three result handlers later resumes time and clears the flag.
	/// </summary>
	public void SeerReberth ()
	{
		if (!isPaySuccess) {
			isPaySuccess = true;
			Time.timeScale=0;
			SeerPayServer.SharedPaySDK.PayItem ("004");
		}
		
	}
	
	public void RebirthSuccess ()
	{

		// Plays the revive effect for the character in the first line-up slot; ids other than
		// these three play none.
		int id = ServiceFactory.SharedFactory.GetLineUpService ().GetLineUpFirstPostionCharacterId();
		if(id==103){
			Player.sharedPlayer().kaLuLuRebirth.Play();
		}else if(id==102){
			Player.sharedPlayer().saiXiaoXiRebirth.Play();
		}else if(id==104){
			Player.sharedPlayer().aTieDaRebirth.Play();
		}
		
		// Each paid revive moves to the next price and stops at the last entry, so after five
		// revives the index stays at 4.
		diamondRebirthIndex++;
		if (diamondRebirthIndex > 4) {
			diamondRebirthIndex = 4;
		}
		
		diamondRebirthNeedCount.text = needDiamondToRebirth [diamondRebirthIndex].ToString ();
		
		pauseButton.SetActive (true);
		score.SetActive (true);
		rank.SetActive (true);
		coin.SetActive (true);
		beiShouController.SetActive (true);
		isClickedDiamondRebirth = true;
		Recoverchance ();
		
		RebirthPageHide ();
		Reberth ();
		ServiceFactory.SharedFactory.GetTaskService ().OnKPIChanged (TaskService.TARGET_TYPE_REVIVE_USE, 1);
	}
	
	/// <summary>
	/// Re-arms the offers for the next death. Tool offers come back only if they were never
	/// clicked, with their bars reset to width 18; the diamond offer always comes back.
	/// </summary>
	private void Recoverchance ()
	{
		if (!isClickedToolRebirth) {
			toolRebirthChance = true;
			this.expWidth1TRebirth.width = 18;
		}
		if (!isClickedToolDieRush) {
			toolDieRushChance = true;
			this.expWidth2DieRush.width = 18;
		}
		diamondRebirthChance = true;
	}
	
	public void Reberth ()
	{
		
		// Stopping by name first means only one revive coroutine runs at a time.
		StopCoroutine ("ReberthAtRelivePoint");
		StartCoroutine ("ReberthAtRelivePoint");
	}
	
	IEnumerator ReberthAtRelivePoint ()
	{
		Debug.LogError("topcount     "+Player.sharedPlayer().GetTopLevel());
			
		// Stops the current movement tween so it no longer moves the player during the revive.
		Player.sharedPlayer().GetMomoTweener().Kill();
		if(gameobjectNewTransform==null){
			gameobjectNewTransform = new GameObject ("objrelive");
		}
		// Records the death position and rotation before the player is moved.
		gameobjectNewTransform.transform.position = Player.sharedPlayer().transform.parent.position;
		gameobjectNewTransform.transform.rotation = Player.sharedPlayer().transform.parent.rotation;
		
		Debug.LogError("die position     "+Player.sharedPlayer().transform.parent.position);
		Debug.Log("die momo position "+Player.sharedPlayer().transform.parent.position);
		
		// Lifts the player's parent 100 units along its own up axis while the revive waits.
		Player.sharedPlayer().transform.parent.Translate(new Vector3(0,100,0),Space.Self);
		
		Debug.Log("up 100 die momo position "+Player.sharedPlayer().transform.parent.position);
		
			// Waits twelve frames before restarting at the recorded pose.
			yield return null; yield return null; yield return null; yield return null; yield return null; 
			yield return null; yield return null; yield return null; yield return null; yield return null; 
			yield return null; yield return null;
		Player.sharedPlayer().RelivePointRestart(gameobjectNewTransform);
		// Grants three seconds of invincibility, then tells the game to resume.
		Player.sharedPlayer().InvincibleStart(3f);
		NotificationCenter.DefaultCenter.PostNotification (this, NotificationConstant.INGAME_RETURN_GAME);
		
		yield return null;
		Debug.LogError("relive position     "+Player.sharedPlayer().transform.parent.position);

	}
	
	/// <summary>
	/// Starts the player's death rush and resumes the game, then takes control away from the player
	/// during the rush.
	/// </summary>
	public void DeathRush ()
	{
		Player.sharedPlayer ().DeathRush ();
	
		NotificationCenter.DefaultCenter.PostNotification (this, NotificationConstant.INGAME_RETURN_GAME);
		
		Player.sharedPlayer().isControl = false;
	}
	
	public void SeerGameOver ()
	{
		Player.sharedPlayer ().ActualDie ();
	}
	
	/// <summary>
	/// Ends the run when no revive offer remains.
	/// </summary>
	private void GotoResult(){
		Player.sharedPlayer().ActualDie();
	}
}

/*
 * Runs the flight mode: FlightStarter lifts the player to flightEndHeight and, after a 1.5 s
 * coroutine delay, gives back control; each Update then drains energy, pushes the roll further
 * from level and redraws the tilt bar, while clicks and switches roll the player back. A roll past
 * ±dieRotation or empty energy calls EndFlight, which restores normal gravity and sets startFall.
 * Update keeps running the fall until the player drops below Player.seaHeight, then returns them
 * to the road at the height saved in Start. Start must run before any other member, since it
 * caches the player and the bar objects the rest use.
 */
using UnityEngine;
using System.Collections;

public class FlightStatus : MonoBehaviour {

	private Player playerScript;

	/// <summary>
	/// Flight fuel, held to at most 1.0 by AddFlightEnergy; FlightStarter sets it to 1 (0.7 in
	/// guide step 14) and Update drains it.
	/// </summary>
	private float energy;
	private float flightTimng;
	public float flightStartHeight = 10.0f;
	/// <summary>
	/// Height above waypoint during flight, used both by FlightStarter and by the position set in
	/// StartFlightGame.
	/// </summary>
	float flightEndHeight = 30.40905f;
	float flightRiseTime = 1.0f;
	float flightTotalTime = 200.0f;
	/// <summary>
	/// The player's height above waypoint read in Start; restored when the fall ends so the player
	/// lands back at road level.
	/// </summary>
	private float backupHeightAboveWaypoint;
	/// <summary>
	/// Roll limit in degrees: beyond ±100 the flight ends. It also scales the bar, since
	/// flightBarLength / dieRotation gives 1.35 bar units per degree.
	/// </summary>
	static float dieRotation = 100;
	private float rotationOffset;

	private PressRotation rotationStatus = PressRotation.MIDDLE;
	private float randomLerpTime = 0;
	float randomIntervalTime = 4;
	private float randomDirection;

	/// <summary>
	/// Maximum bar width; a roll of 100 degrees or more fills it.
	/// </summary>
	static int flightBarLength = 135;

	private GameObject flightBarRightGreen;
	private GameObject flightBarRightYellow;
	private GameObject flightBarRightRed;

	private GameObject flightBarLeftGreen;
	private GameObject flightBarLeftYellow;
	private GameObject flightBarLeftRed;

	private GameObject flightEnergyTX;

	private Material flyEnergy;
	private UILabel energValue;

	private Holoville.HOTween.Tweener flyEnergyBgTweener;
	private Vector3 flightBarPosBackup;
	private float veloctyRotation ; //弹力球转动值系速数
	private int barLength;
	private GameObject flightBarParent;
	private bool startFall;
	/// <summary>
	/// Set by clicks so the bar is redrawn on the next Update even while the player is stopped and
	/// the per-frame redraw is skipped.
	/// </summary>
	private bool isDirty;

	/// <summary>
	/// Lets the cloud effect post only once; nothing in this class resets it.
	/// </summary>
	private bool isCloudCome;

	/// <summary>
	/// Tracks whether the low-energy effect is on, so SetActive runs only when the state changes.
	/// </summary>
	private bool isPlayEnergyTX;


	public float GetFlightEnergy(){
		return energy;
	}

	/// <summary>
	/// Caps at 1.0 but not below; a negative delta can take energy under zero, which Update treats
	/// as empty.
	/// </summary>
	public void AddFlightEnergy(float delta){
		energy += delta;

		if (energy > 1.0f){
			energy = 1.0f;
		}
	}
	
	// Use this for initialization
	void Start () {
		rotationOffset = 0;

		playerScript = Player.sharedPlayer ();

		// The flight-start, lane-switch and tap handlers below act only while the player is
		// flying.
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.STATUS_FLIGHT_STATRTER);

		backupHeightAboveWaypoint = playerScript.getHeightAboveWaypoint ();

		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_ON_SWITCH_LEFT);
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.INGAME_ON_SWITCH_RIGHT);
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.TOUCH_CLICK_LEFT);
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.TOUCH_CLICK_RIGHT);

		flightBarParent = GameObject.Find("FlightBar");
	
		// Children 1–6 of FlightBar are taken by index as right green, yellow, red, then left
		// green, yellow, red, so the hierarchy order must match.
		flightBarRightGreen = flightBarParent.transform.GetChild(1).gameObject;
		flightBarRightYellow = flightBarParent.transform.GetChild(2).gameObject;
		flightBarRightRed = flightBarParent.transform.GetChild(3).gameObject;

		flightBarLeftGreen = flightBarParent.transform.GetChild(4).gameObject;
		flightBarLeftYellow = flightBarParent.transform.GetChild(5).gameObject;
		flightBarLeftRed = flightBarParent.transform.GetChild(6).gameObject;


		flyEnergy = flightBarParent.transform.Find("FlyEnergy").transform.GetChild(0).renderer.material;
		// Puts the energy material in Unity's Background queue (1000), so it draws before regular
		// geometry.
		flyEnergy.renderQueue = 1000;

		energValue = flightBarParent.transform.Find("FlyEnergy").transform.Find("EnergyValue").GetComponent<UILabel>();
		flightEnergyTX = flightBarParent.transform.Find("FlyEnergy").transform.Find("EnergyTX").gameObject;
		flightBarRightYellow.SetActive(false);
		flightBarRightRed.SetActive(false);

		flightBarLeftYellow.SetActive(false);
		flightBarLeftRed.SetActive(false);
		flightBarPosBackup = flightBarParent.transform.position;

		// The bar stays hidden until StartFlightGame shows it and is hidden again on landing.
		flightBarParent.SetActive(false);

		veloctyRotation = flightBarLength / dieRotation;
	}

	public void EndFlight(){

		// Only flags the fall; the landing happens in Update once the player is below sea height.
		// Guide step 14, which Flightstarter sets on a first flight, is cleared here.
		startFall = true;
		playerScript.gravity = playerScript.normalGravity;

		if (ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() == 14) {
			ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
		}
	}

	// Update is called once per frame
	void Update () {
		// Euler z runs 0–360; remapping to [-180, 180) makes 350 read as -10, so the sign gives
		// the lean direction.
		float currentZ = playerScript.transform.localEulerAngles.z;

		if (currentZ >= 180) {
			currentZ -= 360;
		}

		if (currentZ < -180) {
			currentZ += 360;
		}

		if (playerScript.isFlight) {

			// Runs every frame while the condition holds, so EndFlight is called repeatedly until
			// the landing clears isFlight.
			if (currentZ > dieRotation || currentZ < -dieRotation || energy <= 0) {
				
				EndFlight();

				if (! isCloudCome) {
					NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_CLOUD_EFFECT_SHOW);
					isCloudCome = true;
				}
			}
				
		}

		if (isDirty) {
			UIRefreshBar(currentZ);
		}
		
		if (playerScript.isFlight && ! playerScript.isPause) {
			flightTimng += Player.dt;
			
			// Drains 0.05 per unit of Player.dt, reduced by the skill factor: with factor 0.2 the
			// drain is 0.04, and a full bar lasts 25 units.
			energy -= 0.05f * Player.dt * (1 - ServiceFactory.SharedFactory.GetSkillService().GetFligthStatusEnergyConsumptionDown());
			flyEnergy.SetFloat("_Alpha", energy);

			if (energy > 0 ){
				// The effect shows below 0.3 and hides between 0.3 and 1.0; at exactly 0.3 neither
				// branch fires.
				if ( energy > 0.3f && energy < 1.0f && isPlayEnergyTX){
					flightEnergyTX.SetActive(false);
					isPlayEnergyTX = false;
				}else if (energy < 0.3f && ! isPlayEnergyTX){
					flightEnergyTX.SetActive(true);
					isPlayEnergyTX = true;
				}
				// Shown as a rounded percent, e.g. 0.456 gives "46".
				energValue.text = (energy * 100.0f).ToString("f0");
			}else{
				energValue.text = "0";
			}

			// While isStop is set (from FlightStarter until StartFlightGame), the player neither
			// drifts nor gets the bar refreshed here.
			if (! playerScript.isStop) {
				// The roll drifts away from level at 10 degrees per unit of Player.dt in the
				// direction it already leans, and at exactly 0 it goes positive; 15-degree taps
				// must counter it.
				if (currentZ < 0) {
					playerScript.transform.localEulerAngles = new Vector3 (playerScript.transform.localEulerAngles.x, playerScript.transform.localEulerAngles.y, playerScript.transform.localEulerAngles.z - (10 * Player.dt));
				}

				if (currentZ >= 0) {
					playerScript.transform.localEulerAngles = new Vector3 (playerScript.transform.localEulerAngles.x, playerScript.transform.localEulerAngles.y, playerScript.transform.localEulerAngles.z + (10 * Player.dt));
				}

				UIRefreshBar(currentZ);

				// Keys a and d post the same notifications as taps.
				if (Input.GetKeyDown ("a")) {
					NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.TOUCH_CLICK_LEFT);
				}

				if (Input.GetKeyDown ("d")) {
					NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.TOUCH_CLICK_RIGHT);
				}
				isDirty = false;
			}

			
			// The landing check runs only inside this flying, unpaused block. On landing the
			// player goes back to the road with zero gravity and vertical speed, the saved height
			// and no roll, and the bar is hidden.
			if (startFall) {
				
				if (playerScript.transform.localPosition.y < Player.seaHeight){
					playerScript.TransmitToRoad();
					playerScript.gravity = 0;
					playerScript.velocityY = 0;
					playerScript.setHeightAboveWaypoint(backupHeightAboveWaypoint);
					playerScript.currentGroundLevel = backupHeightAboveWaypoint;
					playerScript.transform.localPosition = new Vector3(playerScript.transform.localPosition.x, backupHeightAboveWaypoint, 0);
					playerScript.transform.localEulerAngles = new Vector3 (playerScript.transform.localEulerAngles.x, playerScript.transform.localEulerAngles.y, 0);
					playerScript.isFlight = false;
					flightTimng = 0;
					flightBarParent.SetActive(false);
				}
			}
		}
	}

	public void UpdataEnergyIncreaseWithPercent(float percent){
		// Grows by a fraction of current energy, not the full bar: 0.4 with percent 0.5 gives 0.6; no
		// cap here.
		energy +=  energy * percent;
	}

	/// <summary>
	/// Negative roll fills the three right bars and zeroes the left; positive roll does the
	/// reverse. Width is 1.35 × |roll| capped at 135: under 45 shows green, 46–89 yellow and over
	/// 90 red, so a roll of -40 gives 54 and a yellow right bar. At exactly 45 or 90 no branch
	/// matches and the previous colour stays.
	/// </summary>
	void UIRefreshBar(float playerZ){
		if (playerZ < 0) {
			barLength =(int) (veloctyRotation * -playerZ);
			if(barLength > flightBarLength)
			{
				barLength = flightBarLength;
			}
			
			flightBarRightGreen.transform.GetChild(0).GetComponent<UISprite>().width = barLength;
			flightBarRightYellow.transform.GetChild(0).GetComponent<UISprite>().width = barLength;
			flightBarRightRed.transform.GetChild(0).GetComponent<UISprite>().width = barLength;
			flightBarLeftGreen.transform.GetChild(0).GetComponent<UISprite>().width = 0;
			flightBarLeftYellow.transform.GetChild(0).GetComponent<UISprite>().width = 0;
			flightBarLeftRed.transform.GetChild(0).GetComponent<UISprite>().width = 0;
			
			flightBarLeftGreen.SetActive(true);
			flightBarLeftYellow.SetActive(false);
			flightBarLeftRed.SetActive(false);
			
			if(barLength < 45)
			{
				flightBarRightGreen.SetActive(true);
				flightBarRightYellow.SetActive(false);
				flightBarRightRed.SetActive(false);
			}
			if(barLength > 45 && barLength < 90)
			{
				flightBarRightGreen.SetActive(false);
				flightBarRightYellow.SetActive(true);
				flightBarRightRed.SetActive(false);
			}
			if(barLength > 90)
			{
				flightBarRightGreen.SetActive(false);
				flightBarRightYellow.SetActive(false);
				flightBarRightRed.SetActive (true);
			}
		
		} else if (playerZ >= 0) {
			barLength =(int) (veloctyRotation * playerZ);

			if(barLength > flightBarLength)
			{
				barLength = flightBarLength;
			}
			
			flightBarLeftGreen.transform.GetChild(0).GetComponent<UISprite>().width = barLength;
			flightBarLeftYellow.transform.GetChild(0).GetComponent<UISprite>().width = barLength;
			flightBarLeftRed.transform.GetChild(0).GetComponent<UISprite>().width = barLength;
			flightBarRightGreen.transform.GetChild(0).GetComponent<UISprite>().width = 0;
			flightBarRightYellow.transform.GetChild(0).GetComponent<UISprite>().width = 0;
			flightBarRightRed.transform.GetChild(0).GetComponent<UISprite>().width = 0;
			
			flightBarRightGreen.SetActive(true);
			flightBarRightYellow.SetActive(false);
			flightBarRightRed.SetActive(false);
			
			if(barLength < 45)
			{
				flightBarLeftGreen.SetActive(true);
				flightBarLeftYellow.SetActive(false);
				flightBarLeftRed.SetActive(false);
			}
			if(barLength > 45 && barLength < 90)
			{
				flightBarLeftGreen.SetActive(false);
				flightBarLeftYellow.SetActive(true);
				flightBarLeftRed.SetActive(false);
			}
			if(barLength > 90)
			{
				flightBarLeftGreen.SetActive(false);
				flightBarLeftYellow.SetActive(false);
				flightBarLeftRed.SetActive (true);
			}
		} else {
			// Reached only when playerZ is NaN, since every other float is either below 0 or at
			// least 0.
			Debug.LogError("wrong z");
		}
	}

	/// <summary>
	/// Freezes the player at sea (isStop set, no control) while the camera animation plays;
	/// StartFlightGame releases it after 1.5 s. Guide step 14 starts with 0.7 energy instead of 1.
	/// </summary>
	public void FlightStarter(){
		playerScript.TransmitToSea ();
		playerScript.isStop = true;
		playerScript.isFlight = true;
		playerScript.isControl = false;
		playerScript.setHeightAboveWaypoint(flightEndHeight);
		energy = 1;

		if (ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() == 14) {
			energy = 0.7f;
		}
		startFall = false;
		Camera.main.GetComponent<Animation>().Play ("playerFly");
		// Player child 3 is hidden here, and child 3 of this object is shown again in
		// StartFlightGame.
		playerScript.transform.GetChild (3).gameObject.SetActive(false);

		StartCoroutine (PlayEntryEffect ());
		StartCoroutine (StartFlightGame());

		NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_RESET_SEA_PATTERN);
	}



	System.Collections.IEnumerator PlayEntryEffect(){
		// Waiting zero seconds puts the spawn off by one frame.
		yield return new WaitForSeconds(0);

		// The effect is parented to child 5 of the current path's parent and destroyed after 2 s.
		GameObject particleContainer = Player.sharedPlayer().roadFollower.pathScript.transform.parent.GetChild(5).gameObject;
		GameObject particle = (GameObject)Instantiate (Resources.Load("PrimitiveObjects/0_chuansongmen_start"));
		particle.transform.parent = particleContainer.transform;
		particle.transform.localPosition = new Vector3(0, 0, 0);

		yield return new WaitForSeconds(2);

		Destroy (particle);			
	}

	System.Collections.IEnumerator StartFlightGame(){
		yield return new WaitForSeconds (1.5f);
		// Moves this object, not playerScript, to flight height at the player's x and z.
		transform.localPosition = new Vector3(playerScript.transform.localPosition.x, flightEndHeight, playerScript.transform.localPosition.z);
		playerScript.gravity = 0;
		playerScript.velocityY = 0;
		playerScript.isStop = false;
		playerScript.isControl = true;
		transform.GetChild (3).gameObject.SetActive (true);
		// flightBarRightGreen's parent is FlightBar, so this shows the whole bar.
		flightBarRightGreen.transform.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Lane switches roll by 25 degrees and, unlike taps, ignore isControl and do not mark the bar
	/// dirty.
	/// </summary>
	public void onSwitchRight(){
		if (playerScript.isFlight) {
			playerScript.transform.localEulerAngles =  new Vector3(playerScript.transform.localEulerAngles.x, playerScript.transform.localEulerAngles.y, playerScript.transform.localEulerAngles.z - 25);
		}
	}

	public void onSwitchLeft(){
		if (playerScript.isFlight) {
			playerScript.transform.localEulerAngles =  new Vector3(playerScript.transform.localEulerAngles.x, playerScript.transform.localEulerAngles.y, playerScript.transform.localEulerAngles.z + 25);
		}
	}

	/// <summary>
	/// Taps roll by 15 degrees (left +, right −) only once StartFlightGame has restored control.
	/// </summary>
	public void ClickLeft(){
		if (playerScript.isFlight && Player.sharedPlayer().isControl) {
			playerScript.transform.localEulerAngles =  new Vector3(playerScript.transform.localEulerAngles.x, playerScript.transform.localEulerAngles.y, playerScript.transform.localEulerAngles.z + 15);
			isDirty = true;
		}
	}

	public void ClickRight(){
		if (playerScript.isFlight && Player.sharedPlayer().isControl) {
			playerScript.transform.localEulerAngles =  new Vector3(playerScript.transform.localEulerAngles.x, playerScript.transform.localEulerAngles.y, playerScript.transform.localEulerAngles.z - 15);
			isDirty = true;
		}
	}
}

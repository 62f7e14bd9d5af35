using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The runner. One per run, reached through sharedPlayer(); its GameObject also carries InGameStats,
/// ToolParticleActiveManager, Shield, MagnetManager, Enlarge, DoubleCoinManager and two AudioSources.
/// Its parent ("momo") is carried along the road by the RoadFollower; its local y is the height above the road.
/// </summary>
public class Player : MonoBehaviour {
	private static Player _sharedPlayer;

	/// <summary>Game timestep used instead of Time.deltaTime: the frame time, 0 while paused.</summary>
	public static float dt;
	/// <summary>The sea's surface: a player falling from the flight lands back on the road below it.</summary>
	public static float seaHeight = 10f;

	public AudioSource aTieDaRebirth;
	public AudioSource kaLuLuRebirth;
	public AudioSource saiXiaoXiRebirth;
	public AudioSource superJumpAudio;
	public GameObject superJumpEffect;
	public float CameraPositionX;
	public float currentGroundLevel;
	public float gravity;
	public float normalGravity = 40f;
	public float velocityY;
	public float score;
	public bool hasSwitchedToXiang;
	public bool isControl;
	public bool isFlight;
	public bool isPause;
	public bool isStop;
	public bool isUseGradeUp;
	public string xiangLevelName;
	public Path xiangPath;
	public FlightStatus flightStatus;
	public LevelManager levelManager;
	public RoadFollower roadFollower;

	private bool isBossMod;
	private float heightAboveWaypoint;
	private float distance;
	private int coins;
	private float scoreMultiplier = 1;
	private float invincibleTime;
	private Tweener momoTweener;

	public static Player sharedPlayer () {
		return _sharedPlayer;
	}

	void Awake () {
		_sharedPlayer = this;
	}

	void Start () {
		if (flightStatus == null) {
			flightStatus = GetComponent<FlightStatus> ();
		}
		if (roadFollower == null) {
			roadFollower = GetComponentInParent<RoadFollower> ();
		}
		levelManager = new LevelManager (roadFollower);
	}

	void OnDestroy () {
		if (_sharedPlayer == this) {
			_sharedPlayer = null;
			dt = 0;
		}
	}

	/// <summary>
	/// Runs the distance and score on, and moves the player up and down: velocityY under gravity, landing on
	/// currentGroundLevel (a flight's fall is landed by FlightStatus instead). Nothing moves while stopped.
	/// </summary>
	void Update () {
		dt = isPause ? 0 : Time.deltaTime;
		invincibleTime -= dt;
		if (isStop) {
			return;
		}
		distance += roadFollower.speed * dt;
		score += roadFollower.speed * dt * scoreMultiplier;

		velocityY -= gravity * dt;
		Vector3 position = transform.localPosition;
		position.y += velocityY * dt;
		if (position.y < currentGroundLevel && !isFlight) {
			position.y = currentGroundLevel;
			velocityY = 0;
			gravity = normalGravity;
		}
		transform.localPosition = position;
	}

	public bool GetIsBossMod () {
		return isBossMod;
	}

	public void SetIsBossMod (bool bossMod) {
		isBossMod = bossMod;
	}

	/// <summary>Ends the run: control and movement stop; score, distance and coins are stored.</summary>
	public void ActualDie () {
		isControl = false;
		isStop = true;
		roadFollower.speed = 0;
		IUserInfoService userInfo = ServiceFactory.SharedFactory.GetUserInfoService ();
		userInfo.SetLatestScore ((int)score);
		userInfo.SetMaxScore ((int)score);
		userInfo.SetLatestDist ((int)distance);
		SetGetCoinInGame ();
	}

	/// <summary>
	/// The dash: twice the run speed, easing back to it over 3 seconds, invincible; control returns at its end.
	/// </summary>
	public void DeathRush () {
		InvincibleStart (3f);
		roadFollower.speed = roadFollower.speedBackup * 2;
		momoTweener = HOTween.To (roadFollower, 3f, new TweenParms ().Prop ("speed", roadFollower.speedBackup).OnComplete (() => isControl = true));
	}

	public float getHeightAboveWaypoint () {
		return heightAboveWaypoint;
	}

	/// <summary>Puts the player at this height above the road.</summary>
	public void setHeightAboveWaypoint (float height) {
		heightAboveWaypoint = height;
		transform.localPosition = new Vector3 (transform.localPosition.x, height, transform.localPosition.z);
	}

	/// <summary>The dash's tween; before any dash, an empty one already finished.</summary>
	public Tweener GetMomoTweener () {
		return momoTweener ?? (momoTweener = HOTween.To (roadFollower, 0, new TweenParms ()));
	}

	/// <summary>The ground level the player stands on, in whole units.</summary>
	public int GetTopLevel () {
		return (int)currentGroundLevel;
	}

	public void InvincibleStart (float duration) {
		invincibleTime = duration;
	}

	/// <summary>Lane switching is frozen while the player has no control.</summary>
	public bool isFreezeLeftRight () {
		return !isControl || isStop;
	}

	/// <summary>
	/// Puts the road follower on the pad's path at the pad's place and throws the player up: a jump of
	/// jumpHeight peaking after jumpHalfTime, so gravity is 2h/t² and the launch speed g*t.
	/// </summary>
	public void ReadyToSuperJump (float jumpHeight, float jumpHalfTime, Vector3 position, float bornZProportion, Path bornPath) {
		roadFollower.pathScript = bornPath;
		roadFollower.setCurrentProportion (bornZProportion);
		gravity = 2 * jumpHeight / (jumpHalfTime * jumpHalfTime);
		velocityY = gravity * jumpHalfTime;
	}

	/// <summary>Back on the road at the relive point's pose, standing, with control.</summary>
	public void RelivePointRestart (GameObject relivePoint) {
		transform.parent.position = relivePoint.transform.position;
		transform.parent.rotation = relivePoint.transform.rotation;
		transform.localPosition = new Vector3 (transform.localPosition.x, currentGroundLevel, transform.localPosition.z);
		velocityY = 0;
		isStop = false;
		isControl = true;
	}

	/// <summary>Stores the run's coins as the latest coin gain.</summary>
	public void SetGetCoinInGame () {
		ServiceFactory.SharedFactory.GetUserInfoService ().SetLatestCoinGain (coins);
	}

	/// <summary>The score multiplier tool: one more on the run's score multiplier.</summary>
	public void StartScoreMultiplierBonus () {
		scoreMultiplier += 1;
	}

	/// <summary>Back from the sea: the road follower carries the player on along the road.</summary>
	public void TransmitToRoad () {
		roadFollower.enabled = true;
	}

	/// <summary>Off to the sea: the road follower stops where the player left the road.</summary>
	public void TransmitToSea () {
		roadFollower.enabled = false;
	}

	/// <summary>The whale: the player's model plays its whale ride.</summary>
	public void WhaleStart () {
		transform.GetChild (3).GetComponent<Animation> ().Play ("whale");
	}
}

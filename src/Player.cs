using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The runner. One per run, reached through sharedPlayer(); its GameObject also carries InGameStats,
/// ToolParticleActiveManager, Shield, MagnetManager, Enlarge, DoubleCoinManager and two AudioSources.
/// </summary>
public class Player : MonoBehaviour {
	private static Player _sharedPlayer;

	/// <summary>Game timestep used instead of Time.deltaTime.</summary>
	public static float dt;
	public static float seaHeight;

	public AudioSource aTieDaRebirth;
	public AudioSource kaLuLuRebirth;
	public AudioSource saiXiaoXiRebirth;
	public AudioSource superJumpAudio;
	public GameObject superJumpEffect;
	public float CameraPositionX;
	public float currentGroundLevel;
	public float gravity;
	public float normalGravity;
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

	public static Player sharedPlayer () {
		return _sharedPlayer;
	}

	void Awake () {
		_sharedPlayer = this;
	}

	public bool GetIsBossMod () {
		return isBossMod;
	}

	public void SetIsBossMod (bool bossMod) {
		isBossMod = bossMod;
	}

	public void ActualDie () {
		throw new System.NotImplementedException();
	}

	public void DeathRush () {
		throw new System.NotImplementedException();
	}

	public float getHeightAboveWaypoint () {
		throw new System.NotImplementedException();
	}

	public void setHeightAboveWaypoint (float height) {
		throw new System.NotImplementedException();
	}

	public Tweener GetMomoTweener () {
		throw new System.NotImplementedException();
	}

	public int GetTopLevel () {
		throw new System.NotImplementedException();
	}

	public void InvincibleStart (float duration) {
		throw new System.NotImplementedException();
	}

	public bool isFreezeLeftRight () {
		throw new System.NotImplementedException();
	}

	public void ReadyToSuperJump (float jumpHeight, float jumpHalfTime, Vector3 position, float bornZProportion, Path bornPath) {
		throw new System.NotImplementedException();
	}

	public void RelivePointRestart (GameObject relivePoint) {
		throw new System.NotImplementedException();
	}

	public void SetGetCoinInGame () {
		throw new System.NotImplementedException();
	}

	public void StartScoreMultiplierBonus () {
		throw new System.NotImplementedException();
	}

	public void TransmitToRoad () {
		throw new System.NotImplementedException();
	}

	public void TransmitToSea () {
		throw new System.NotImplementedException();
	}

	public void WhaleStart () {
		throw new System.NotImplementedException();
	}
}

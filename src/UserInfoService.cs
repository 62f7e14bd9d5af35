/*
 * Stores the player's currencies, strength, pet and card draw counts, challenge balls, slot locks,
 * audio flags and scores in the PreviewLabs key-value store, and runs the time-based refills. A
 * lazily created singleton survives scene loads. On Awake it seeds first-launch values, registers
 * daily and count-down entries with the time service, and starts a coroutine that repeats once a
 * second. Each tick, while no player object exists, the coroutine stamps cooldown start times,
 * measures how far each stored timestamp is from now, derives the remaining seconds and refills
 * counts, then posts UI refresh notifications. Most getters read straight from the store, and some
 * write a default on first read.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;
using PreviewLabs;
using System.Text;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Keeps no balances in memory apart from the slot array and the per-tick cooldown results, so
/// every count is read from PlayerPrefs at call time and written back straight away.
/// </summary>
public class UserInfoService : MonoBehaviour, IUserInfoService
{
	public static string TOTAL_COIN_KEY = "TOTAL_COIN_KEY";
	public static string TOTAL_DIAMOND_KEY = "TOTAL_DIAMOND_KEY";
	public static string TOTAL_EVENT_COIN_KEY = "TOTAL_EVENT_COIN_KEY";
	public static string TOTAL_TOOL_KEY = "TOTAL_TOOL_KEY";
	public static string TOTAL_STRENGTH_KEY = "TOTAL_STRENGTH_KEY";
	
	public static string CD_FREE_COIN_PET_KEY = "CD_FREE_COIN_PET_KEY";
	public static string CD_COST_COIN_PET_KEY = "CD_COST_COIN_PET_KEY";
	public static string CD_FREE_DIAMOND_PET_KEY = "CD_FREE_DIAMOND_PET_KEY";
	public static string CD_COST_DIAMOND_PET_KEY = "CD_COST_DIAMOND_PET_KEY";
	public static string TOTAL_FREE_COIN_PET_KEY = "TOTAL_FREE_COIN_PET_KEY";
	public static string TOTAL_FREE_DIAMOND_PET_KEY = "TOTAL_FREE_DIAMOND_PET_KEY";
	public static string TOTAL_COST_COIN_PET_KEY = "TOTAL_COST_COIN_PET_KEY";
	public static string TOTAL_COST_DIAMOND_PET_KEY = "TOTAL_COST_DIAMOND_PET_KEY";
	
	public static string TOTAL_FREE_COIN_CARD_KEY = "TOTAL_FREE_COIN_CARD_KEY";
	public static string TOTAL_FREE_DIAMOND_CARD_KEY = "TOTAL_FREE_DIAMOND_CARD_KEY";

	public static string CD_CHALLANGE_BALL_KEY = "CD_CHALLANGE_BALL_KEY";
	public static string TOTAL_CHALLANGE_BALL_KEY = "TOTAL_CHALLANGE_BALL_KEY";
	public static string RATE_CHALLANGE_BALL_KEY = "RATE_CHALLANGE_BALL_KEY";
	
	public static string CD_STRENGTH_KEY = "CD_STRENGTH_KEY";
	
	/// <summary>
	/// Seconds left before a free pet, ball or strength point returns. The loop recalculates these
	/// every tick, and the Reduce methods also set them; the getters below only return them.
	/// </summary>
	public  int currentCDFreeCoinPetTime;
	public int currentCDFreeDiamondPetTime;
	public  int currentCDFreeCoinCardTime;
	public int currentCDFreeDiamondCardTime;
	public  int currentCDChallangeBallTime;
	public int currentCDStrengthTime;
	

	
	public static string MAX_SCORE_KEY = "MAX_SCORE_KEY";
	public static string LATEST_SCORE_KEY = "LATEST_SCORE_KEY";
	public static string LATEST_DIST_KEY = "LATEST_DIST_KEY";
	public static string LATEST_SCORE_MULTIPLIER_KEY = "LATEST_SCORE_MULTIPLIER_KEY";
	public static string LATEST_COIN_GAIN_KEY = "LATEST_COIN_GAIN_KEY";
	
	/// <summary>
	/// The stored value under this key is a JSON array of three booleans, one per slot.
	/// </summary>
	public static string SLOT_KEY = "SOLTS_KEY";

	public static string TIME_KEY = "TIME_KEY";

	public static string LASK_SCORE_MULTIPLIER_KEY = "LASK_SCORE_MULTIPLIER_KEY";

	public static string COST_COIN_PET_COUNT_KEY = "COST_COIN_PET_COUNT_KEY";
	public static string COST_DIAMOND_PET_COUNT_KEY = "COST_DIAMOND_PET_COUNT_KEY";

	public static string USER_INFO_INITIALIZE = "USER_INFO_INITIALIZE";
	
	/// <summary>
	/// Cached copy of the slot array. It stays null until RefreshSlots runs.
	/// </summary>
	private bool[] slotsLocked;
	private static UserInfoService _sharedInstance;

	#region InfinityLoop

	/// <summary>
	/// Scratch values refreshed on every loop tick: the parsed stamp, its tick count as a TimeSpan,
	/// and the absolute distance from now.
	/// </summary>
	DateTime NowDateTime;
	TimeSpan NowDateTimets;

	DateTime DTfreeCoinPetCD;
	TimeSpan freeCoinPetCDts;
	TimeSpan freeCoinPetTimeSpan;

	DateTime DTfreeDiamondPetCD;
	TimeSpan freeDiamondPetCDts;
	TimeSpan freeDiamondPetTimeSpan;

	DateTime DTcostCoinPetCD;
	TimeSpan costCoinPetCDts;
	TimeSpan costCoinPetTimeSpan;

	DateTime DTcostDiamondPetCD;
	TimeSpan costDiamondPetCDts;
	TimeSpan costDiamondPetTimeSpan;

	DateTime DTfreeCoinCardCD;
	TimeSpan freeCoinCardCDts;
	TimeSpan freeCoinCardTimeSpan;

	DateTime DTfreeDiamondCardCD;
	TimeSpan freeDiamondCardCDts;
	TimeSpan freeDiamondCardTimeSpan;

	DateTime DTChallangeBallCD;
	TimeSpan challangeBalCDts;
	TimeSpan challangeBallTimeSpan;

	DateTime DTStrengthCD;
	TimeSpan strengthCDts;
	TimeSpan strengthTimeSpan;
	#endregion

	/// <summary>
	/// The `!_sharedInstance` test uses Unity's object truth check, so a destroyed instance also
	/// counts as missing and a new host object is built.
	/// </summary>
	public static IUserInfoService SharedUserInfoService {
		get {
			if (!_sharedInstance) {
				GameObject gameSingleton = new GameObject ("Default UserInFoService");
				DontDestroyOnLoad (gameSingleton);
				// AddComponent runs Awake straight away, so initialization, first-run setup and
				// the loop have all started before the two resets below.
				_sharedInstance = gameSingleton.AddComponent<UserInfoService> ();
				// Each newly created singleton clears the latest score and coin gain to 0.
				_sharedInstance.SetLatestScore(0);
				_sharedInstance.SetLatestCoinGain(0);
			}
			return _sharedInstance;
		}
	}

	/// <summary>
	/// The order matters here: stamps and counts are seeded before CheckFirstRun, and both run
	/// before the loop starts, so the loop finds values to parse.
	/// </summary>
	void Awake ()
	{
		//Tips: 玩家初次进入游戏，初始化信息
		UserInfoInitialize ();
		CheckFirstRun();
		StartCoroutine (PulseRecordLoop ());
		

	}

	/// <summary>
	/// Restarts the loop after each scene load, because the loop stops rescheduling itself while a
	/// player exists.
	/// </summary>
	void OnLevelWasLoaded(int level){
		StartCoroutine (PulseRecordLoop ());
	}


	/// <summary>
	/// Runs its writes at most once, because the guard key is written last. Free pets start at 1
	/// each, cost pets at 3 each with a fixed past stamp in the invariant form the loop parses, and
	/// the free-pet and strength stamps start at the current time.
	/// </summary>
	private void UserInfoInitialize ()
	{
		if (PlayerPrefs.HasKey (USER_INFO_INITIALIZE)) {
			return;
		}

		PlayerPrefs.SetString (CD_FREE_COIN_PET_KEY, DateTime.Now.ToString(), true);
		PlayerPrefs.SetInt (TOTAL_FREE_COIN_PET_KEY, 1, true);
		PlayerPrefs.SetString (CD_FREE_DIAMOND_PET_KEY, DateTime.Now.ToString(), true);
		PlayerPrefs.SetInt (TOTAL_FREE_DIAMOND_PET_KEY, 1, true);
		PlayerPrefs.SetString (CD_COST_COIN_PET_KEY, "4/10/2015 9:30:00 AM", true);
		PlayerPrefs.SetInt (TOTAL_COST_COIN_PET_KEY, 3, true);
		PlayerPrefs.SetString (CD_COST_DIAMOND_PET_KEY, "4/10/2015 9:30:00 AM", true);
		PlayerPrefs.SetInt (TOTAL_COST_DIAMOND_PET_KEY, 3, true);
		PlayerPrefs.SetString (CD_STRENGTH_KEY, DateTime.Now.ToString(), true);
		PlayerPrefs.SetBool(USER_INFO_INITIALIZE, true, true);
	}


	private void CheckFirstRun ()
	{
		// The presence of the time service's count-down entry for strength serves as the marker
		// that this setup block has already run.
		if (!PlayerPrefs.HasKey (TimeService.countDownKey + CD_STRENGTH_KEY)) {

			if (!PlayerPrefs.HasKey ("AUDIOMUSIC")) {
				// Audio flags default to 1 only when they are absent, so values the user has
				// chosen are kept.
				SetMusicStutas (1);
			}
			if (!PlayerPrefs.HasKey ("AUDIO")) {
				SetAudioStutas (1);
			}

			// Seeds the ball stamp that the loop later passes to Convert.ToDateTime.
			SetLastChallangeBallCoolDown(DateTime.Now.ToString());

			ServiceFactory.SharedFactory.GetTimeService().RegisterDailyAmount(EventService.DAILY_PUSH_KEY, 1);

			ServiceFactory.SharedFactory.GetTimeService().RegisterDailyAmount(SignInService.SIGN_IN_IS_COMPLETE_KEY, 1);
			ServiceFactory.SharedFactory.GetTimeService().RegisterCountDown(CD_STRENGTH_KEY, 100);

			ServiceFactory.SharedFactory.GetTimeService().RegisterDailyAmount(MarketCardController.FREE_COIN_CARD_DAILY_SEND_KEY, 1);
			PlayerPrefs.SetInt(TOTAL_FREE_COIN_CARD_KEY, 0, true);
			PlayerPrefs.SetInt(TOTAL_FREE_DIAMOND_CARD_KEY, 0, true);
		}

		if (!PlayerPrefs.HasKey (TimeService.dailyAmountOffSetKey + COST_COIN_PET_COUNT_KEY)) {
			// Registers each daily cost-pet counter with the values 3 and 9. Each counter is
			// guarded separately by its own offset entry.
			ServiceFactory.SharedFactory.GetTimeService().RegisterDailyAmountOffSet(COST_COIN_PET_COUNT_KEY, 3, 9);
		}

		if (!PlayerPrefs.HasKey (TimeService.dailyAmountOffSetKey + COST_DIAMOND_PET_COUNT_KEY)) {
			ServiceFactory.SharedFactory.GetTimeService().RegisterDailyAmountOffSet(COST_DIAMOND_PET_COUNT_KEY, 3, 9);
		}
	}

	public void SetMusicStutas (int status)
	{
		PlayerPrefs.SetInt ("AUDIOMUSIC", status,true);
	}

	public void SetAudioStutas (int status)
	{
		PlayerPrefs.SetInt ("AUDIO", status,true);
	}

	public int GetMusicStutas ()
	{
		return PlayerPrefs.GetInt ("AUDIOMUSIC");
	}
	
	public int GetAudioStutas ()
	{
		return PlayerPrefs.GetInt ("AUDIO");
	}

	private void SaveSlotsData ()
	{
		string jsonData = JsonMapper.ToJson (slotsLocked);
		PlayerPrefs.SetString (SLOT_KEY, jsonData,true);
	}

	/// <summary>
	/// When nothing is stored, it writes the default of slot 0 true and slots 1 and 2 false. It
	/// then always re-reads from the store and parses exactly three entries, so a stored array
	/// shorter than three fails in the indexer.
	/// </summary>
	public void RefreshSlots ()
	{
		if (!PlayerPrefs.HasKey (SLOT_KEY)) {
			slotsLocked = new bool[3];
			slotsLocked [0] = true;
			slotsLocked [1] = false;
			slotsLocked [2] = false;
			SaveSlotsData ();
		}

		string jsonData = PlayerPrefs.GetString (SLOT_KEY);

		JsonData data = JsonMapper.ToObject (jsonData);

		if (slotsLocked == null) {
			slotsLocked = new bool[3];
		}

		for (int i = 0; i < 3; i++) {
			slotsLocked[i] = bool.Parse (data [i].ToString ());
		}

	}

	/// <summary>
	/// Loads the array lazily on first query. slotId must be 0, 1 or 2.
	/// </summary>
	public bool IsSlotLocked (int slotId)
	{
		if (slotsLocked == null) {
			RefreshSlots();
		}

		return slotsLocked [slotId];
	}

	/// <summary>
	/// Writes into the cached array and saves all three slots. It relies on RefreshSlots or
	/// IsSlotLocked having loaded the array first.
	/// </summary>
	public void SetSlotLocked (int slotId, bool locked)
	{
		slotsLocked [slotId] = locked;
		SaveSlotsData ();

	}

	public int GetCoinCount ()
	{
		if (!PlayerPrefs.HasKey (TOTAL_COIN_KEY)) {
			PlayerPrefs.SetInt (TOTAL_COIN_KEY, 0,true);
		}

		return PlayerPrefs.GetInt (TOTAL_COIN_KEY);
	}

	public void AddCoinCount (int delta)
	{
		// No default is seeded here, so whatever GetInt returns for a missing key becomes the base
		// for delta, which may be negative.
		int coinCount = PlayerPrefs.GetInt (TOTAL_COIN_KEY);
		PlayerPrefs.SetInt (TOTAL_COIN_KEY, coinCount + delta,true);
	}

	public int GetDiamondCount ()
	{
		if (!PlayerPrefs.HasKey (TOTAL_DIAMOND_KEY)) {
			// The first read seeds a diamond balance of 999999.
			PlayerPrefs.SetInt (TOTAL_DIAMOND_KEY, 999999,true);
		}

		return PlayerPrefs.GetInt (TOTAL_DIAMOND_KEY);
	}

	public void AddDiamondCount (int delta)
	{
		int diamondCount = PlayerPrefs.GetInt (TOTAL_DIAMOND_KEY);
		PlayerPrefs.SetInt (TOTAL_DIAMOND_KEY, diamondCount + delta,true);
	}

	public int GetEventCoinCount ()
	{

		if (!PlayerPrefs.HasKey (TOTAL_EVENT_COIN_KEY)) {
			PlayerPrefs.SetInt (TOTAL_EVENT_COIN_KEY, 0,true);
		}
		return PlayerPrefs.GetInt (TOTAL_EVENT_COIN_KEY);
	}

	public void AddEventCoinCount (int delta)
	{
		// Reports 1 to the task service on every call, whatever delta is.
		ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_EVENT_COIN_GET, 1);
		int eventCoinCount = PlayerPrefs.GetInt (TOTAL_EVENT_COIN_KEY);
		PlayerPrefs.SetInt (TOTAL_EVENT_COIN_KEY, eventCoinCount + delta,true);

		Debug.Log ("totalEventCoin=" + TOTAL_EVENT_COIN_KEY);
	}

	public int GetToolCount (int toolId)
	{
		// The key is the prefix joined with the id, so tool 2 is stored under "TOTAL_TOOL_KEY2".
		return PlayerPrefs.GetInt (TOTAL_TOOL_KEY + toolId);
	}

	public void AddToolCount (int toolId, int delta)
	{
		int toolCount = PlayerPrefs.GetInt (TOTAL_TOOL_KEY + toolId);
		PlayerPrefs.SetInt (TOTAL_TOOL_KEY + toolId, toolCount + delta,true);

		Debug.Log ("totalTool=" + TOTAL_TOOL_KEY);
	}

	public int GetStrengthCount ()
	{
		CheckAndInitializeStrength();

		return PlayerPrefs.GetInt (TOTAL_STRENGTH_KEY);
	}

	/// <summary>
	/// Seeds the default of 5 before adding. type is forwarded as the store's third argument.
	/// </summary>
	public void AddStrengthCount (int delta,bool type)
	{
		CheckAndInitializeStrength();

		int strengthCount = PlayerPrefs.GetInt (TOTAL_STRENGTH_KEY);
		PlayerPrefs.SetInt (TOTAL_STRENGTH_KEY, strengthCount + delta,type);
		Debug.Log ("totalStrength=" + PlayerPrefs.GetInt(TOTAL_STRENGTH_KEY));

	}

	private void CheckAndInitializeStrength (){
		if (!PlayerPrefs.HasKey (TOTAL_STRENGTH_KEY)) {
			PlayerPrefs.SetInt (TOTAL_STRENGTH_KEY, 5,true);
		}

	}

	/// <summary>
	/// Used by the loop as the full strength timer; the timer only runs while strength is below 5.
	/// </summary>
	public int GetStrengthRecoverySeconds ()
	{
		return 300;
	}

	public string GetLastStrengthCoolDown ()
	{
		return PlayerPrefs.GetString (CD_STRENGTH_KEY);
	}

	public void AddFreeCoinPetCount (int delta, bool type)
	{
		int freeCoinPetCount = PlayerPrefs.GetInt (TOTAL_FREE_COIN_PET_KEY);
		PlayerPrefs.SetInt (TOTAL_FREE_COIN_PET_KEY, freeCoinPetCount + delta, type);
	}

	public void AddFreeDiamondPetCount (int delta, bool type)
	{
		int freeDiamondPetCount = PlayerPrefs.GetInt (TOTAL_FREE_DIAMOND_PET_KEY);
		PlayerPrefs.SetInt (TOTAL_FREE_DIAMOND_PET_KEY, freeDiamondPetCount + delta, type);
	}

	public void AddCostCoinPetCount (int delta)
	{
		int costCoinPetCount = PlayerPrefs.GetInt (TOTAL_COST_COIN_PET_KEY);
		PlayerPrefs.SetInt (TOTAL_COST_COIN_PET_KEY, costCoinPetCount + delta, false);
	}
	
	public void AddCostDiamondPetCount (int delta)
	{
		int costDiamondPetCount = PlayerPrefs.GetInt (TOTAL_COST_DIAMOND_PET_KEY);
		PlayerPrefs.SetInt (TOTAL_COST_DIAMOND_PET_KEY, costDiamondPetCount + delta, false);
	}

	/// <summary>
	/// Does nothing at 0. When the last free pet is used, it sets the countdown to the full 86400
	/// seconds at once, so the UI shows a full timer before the next tick recomputes it from the
	/// frozen stamp.
	/// </summary>
	public void ReduceFreeCoinPetCount ()
	{
		int freeCoinPetCount = PlayerPrefs.GetInt (TOTAL_FREE_COIN_PET_KEY);
		
		if (freeCoinPetCount < 1) {
			return;
		} else if (freeCoinPetCount == 1) {
			// The stamp stops moving at this point because the loop only refreshes
			// CD_FREE_COIN_PET_KEY while the count is above 0.
			currentCDFreeCoinPetTime = GetFreeCoinPetTotalRecoverySeconds();
		}
		Debug.Log (freeCoinPetCount + "miaomiaomiaomiaomiaomiaomiao");
		AddFreeCoinPetCount (-1, true);
	}

	public void ReduceFreeDiamondPetCount ()
	{
		int freeDiamondPetCount = PlayerPrefs.GetInt (TOTAL_FREE_DIAMOND_PET_KEY);
		
		if (freeDiamondPetCount < 1) {
			return;
		} else if (freeDiamondPetCount == 1) {
			currentCDFreeDiamondPetTime = GetFreeDiamondPetTotalRecoverySeconds();
		}
		AddFreeDiamondPetCount (-1, true);
	}

	/// <summary>
	/// Cost-pet counts never drop below 0. They are refilled only by the loop's daily reset.
	/// </summary>
	public void ReduceCostCoinPetCount ()
	{
		int costCoinPetCount = PlayerPrefs.GetInt (TOTAL_COST_COIN_PET_KEY);
		
		if (costCoinPetCount < 1) {
			return;
		}  
		AddCostCoinPetCount (-1);
	}

	public void ReduceCostDiamondPetCount ()
	{
		int costDiamondPetCount = PlayerPrefs.GetInt (TOTAL_COST_DIAMOND_PET_KEY);
		
		if (costDiamondPetCount < 1) {
			return;
		} 
		AddCostDiamondPetCount (-1);
	}

	public int GetFreeCoinPetCount ()
	{
		return PlayerPrefs.GetInt (TOTAL_FREE_COIN_PET_KEY);
	}
	
	public int GetFreeDiamondPetCount ()
	{
		return PlayerPrefs.GetInt (TOTAL_FREE_DIAMOND_PET_KEY);
	}
	
	public int GetCostCoinPetCount ()
	{
		return PlayerPrefs.GetInt (TOTAL_COST_COIN_PET_KEY);
	}
	
	public int GetCostDiamondPetCount ()
	{
		return PlayerPrefs.GetInt (TOTAL_COST_DIAMOND_PET_KEY);
	}

	private string GetLastFreeCoinPetCoolDown ()
	{
		return PlayerPrefs.GetString (CD_FREE_COIN_PET_KEY);
	}
	
	private string GetLastFreeDiamondPetCoolDown ()
	{
		return PlayerPrefs.GetString (CD_FREE_DIAMOND_PET_KEY);
	}
	
	private string GetLastCostCoinPetCoolDown ()
	{
		return PlayerPrefs.GetString (CD_COST_COIN_PET_KEY);
	}
	
	private string GetLastCostDiamondPetCoolDown ()
	{
		return PlayerPrefs.GetString (CD_COST_DIAMOND_PET_KEY);
	}

	public int GetFreeCoinPetTotalRecoverySeconds ()
	{
		return 86400;
	}

	public int GetFreeDiamondPetTotalRecoverySeconds ()
	{
		return 259200;
	}

	public int GetCostCoinPetPrice ()
	{
		return 18888;
	}

	public int GetCostDiamondPetPrice ()
	{
		return 688;
	}

	public int GetCurrentFreeDiamondPetCooldown ()
	{
		return currentCDFreeDiamondPetTime;
	}
	
	public int GetCurrentFreeCoinPetCooldown ()
	{
		return currentCDFreeCoinPetTime;
	}
	
	/// <summary>
	/// Writes the value under the key exactly as given, with false as the third argument, unlike
	/// most setters here.
	/// </summary>
	public void SetCooldown(string cooldownKey, string time)
	{
		// Whatever string is passed as cooldownKey is used directly as the storage key.
		PlayerPrefs.SetString(cooldownKey, time, false);
	}

	public void AddFreeCoinCardCount (int delta, bool type)
	{
		int freeCoinCardCount = PlayerPrefs.GetInt (TOTAL_FREE_COIN_CARD_KEY);
		PlayerPrefs.SetInt (TOTAL_FREE_COIN_CARD_KEY, freeCoinCardCount + delta, type);
	}

	public void AddFreeDiamondCardCount (int delta, bool type)
	{
		int freeDiamondCardCount = PlayerPrefs.GetInt (TOTAL_FREE_DIAMOND_CARD_KEY);
		PlayerPrefs.SetInt (TOTAL_FREE_DIAMOND_CARD_KEY, freeDiamondCardCount + delta, type);
	}

	public int GetFreeCoinCardCount ()
	{
		return PlayerPrefs.GetInt (TOTAL_FREE_COIN_CARD_KEY);
	}
	
	public int GetFreeDiamondCardCount ()
	{
		return PlayerPrefs.GetInt (TOTAL_FREE_DIAMOND_CARD_KEY);
	}

	public int GetCostCoinCardPrice ()
	{
		return 3000;
	}
	
	public int GetCostDiamondCardPrice ()
	{
		return 300;
	}
	
	public int GetTenTimesCostCoinCardPrice ()
	{
		return 12000;
	}
	
	public int GetTenTimesCostDiamondCardPrice ()
	{
		return 1200;
	}

	public void AddChallengeBallCount (int delta)
	{
		int ballCount = PlayerPrefs.GetInt (TOTAL_CHALLANGE_BALL_KEY);
		PlayerPrefs.SetInt (TOTAL_CHALLANGE_BALL_KEY, ballCount + delta,true);
	}

	/// <summary>
	/// Same pattern as the free pets: no change at 0, and a full 60-second countdown when the last
	/// ball is taken.
	/// </summary>
	public void ReduceChallengeBallCount ()
	{
		int ballCount = PlayerPrefs.GetInt (TOTAL_CHALLANGE_BALL_KEY);
		if (ballCount < 1) {
			return;
		} else if (ballCount == 1) {
			currentCDChallangeBallTime = GetChallangeBallRecoverySeconds();
		}
		AddChallengeBallCount (-1);
	}

	public void SetChallangeBallCount (int count)
	{
		PlayerPrefs.SetInt (TOTAL_CHALLANGE_BALL_KEY, count,true);
	}
	

	public int GetChallangeBallCount ()
	{
		return PlayerPrefs.GetInt (TOTAL_CHALLANGE_BALL_KEY);
	}

	public string GetLastChallangeBallCoolDown ()
	{
		return PlayerPrefs.GetString (CD_CHALLANGE_BALL_KEY);
	}

	public void SetLastChallangeBallCoolDown (string cd)
	{
		PlayerPrefs.SetString (CD_CHALLANGE_BALL_KEY, cd, true);
	}

	public float GetChallangeBallRate ()
	{
		return PlayerPrefs.GetFloat (RATE_CHALLANGE_BALL_KEY);
	}

	public void SetChallangeBallRate (float rateData)
	{
		PlayerPrefs.SetFloat (RATE_CHALLANGE_BALL_KEY, rateData, true);
	}

	public void AddChallangeBallRate (float delta)
	{
		float ballRateData = PlayerPrefs.GetFloat (RATE_CHALLANGE_BALL_KEY);
		PlayerPrefs.SetFloat (RATE_CHALLANGE_BALL_KEY, ballRateData + delta, true);
	}

	public int GetChallangeBallRecoverySeconds ()
	{
		return 60;
	}

	public int GetCurrentChallangeBallCooldown ()
	{
		return currentCDChallangeBallTime;
	}



	#region CDCount

	//时间恢复
	public string LoadTime () {

		// The first call stores the current time, and later calls return that first stamp.
		if(!PlayerPrefs.HasKey(TIME_KEY)){
			PlayerPrefs.SetString (TIME_KEY, DateTime.Now.ToString(),true);
		}
		
		return PlayerPrefs.GetString (TIME_KEY);
	
	}
	
	/// <summary>
	/// Each tick schedules the next one by starting a new coroutine after one second. Once
	/// Player.sharedPlayer() returns non-null, the body is skipped, nothing is rescheduled, and
	/// only OnLevelWasLoaded starts it again.
	/// </summary>
	IEnumerator PulseRecordLoop ()
	{

		if (Player.sharedPlayer () == null) {
			// While a count is above zero, its stamp follows the clock, so when the count reaches
			// zero the stamp marks the moment the timer started.
			if(GetFreeCoinPetCount() > 0){
				SetCooldown(CD_FREE_COIN_PET_KEY,DateTime.Now.ToString());
			}
			
			if(GetFreeDiamondPetCount() > 0){
				SetCooldown(CD_FREE_DIAMOND_PET_KEY,DateTime.Now.ToString());
			}

			
			// The strength stamp only follows the clock above 5; at exactly 5 it stays where it
			// was.
			if(GetStrengthCount() > 5){
				SetCooldown(CD_STRENGTH_KEY, DateTime.Now.ToString());
			}
			
				
			NowDateTime = DateTime.Now;

			NowDateTimets = new TimeSpan(NowDateTime.Ticks);
			
			
			// These stamps were written with the current culture's DateTime.ToString and are
			// parsed with the same culture, while the two cost-pet stamps below use
			// InvariantCulture on both sides.
			DTfreeCoinPetCD = Convert.ToDateTime(GetLastFreeCoinPetCoolDown());
			freeCoinPetCDts = new TimeSpan(DTfreeCoinPetCD.Ticks);
			// Duration makes the gap absolute, so a stamp in the future counts as elapsed time
			// just like one in the past.
			freeCoinPetTimeSpan = freeCoinPetCDts.Subtract(NowDateTimets).Duration();
			
			
			DTfreeDiamondPetCD = Convert.ToDateTime(GetLastFreeDiamondPetCoolDown());
			freeDiamondPetCDts = new TimeSpan(DTfreeDiamondPetCD.Ticks);
			freeDiamondPetTimeSpan = freeDiamondPetCDts.Subtract(NowDateTimets).Duration();
			
			
			DTcostCoinPetCD = Convert.ToDateTime(GetLastCostCoinPetCoolDown(), System.Globalization.CultureInfo.InvariantCulture);
			costCoinPetCDts = new TimeSpan(DTcostCoinPetCD.Ticks);
			costCoinPetTimeSpan = costCoinPetCDts.Subtract(NowDateTimets).Duration();
			
			
			DTcostDiamondPetCD = Convert.ToDateTime(GetLastCostDiamondPetCoolDown(), System.Globalization.CultureInfo.InvariantCulture);
			costDiamondPetCDts = new TimeSpan(DTcostDiamondPetCD.Ticks);
			costDiamondPetTimeSpan = costDiamondPetCDts.Subtract(NowDateTimets).Duration();
			
			
			DTChallangeBallCD = Convert.ToDateTime(GetLastChallangeBallCoolDown());
			challangeBalCDts = new TimeSpan(DTChallangeBallCD.Ticks);
			challangeBallTimeSpan = challangeBalCDts.Subtract(NowDateTimets).Duration();

			DTStrengthCD = Convert.ToDateTime(GetLastStrengthCoolDown());
			strengthCDts = new TimeSpan(DTStrengthCD.Ticks);
			strengthTimeSpan = strengthCDts.Subtract(NowDateTimets).Duration();


			// Remaining time is the full period minus elapsed seconds, clamped at 0. For example,
			// 3600 seconds after the last free coin pet was used, 86400 − 3600 = 82800 seconds
			// remain.
			if (GetFreeCoinPetCount () < 1) {
				currentCDFreeCoinPetTime = GetFreeCoinPetTotalRecoverySeconds ();
				currentCDFreeCoinPetTime -= (int)freeCoinPetTimeSpan.TotalSeconds;
				if (currentCDFreeCoinPetTime < 0) {
					currentCDFreeCoinPetTime = 0;
				}
			}
			
			if (GetFreeDiamondPetCount () < 1) {
				currentCDFreeDiamondPetTime = GetFreeDiamondPetTotalRecoverySeconds ();
				currentCDFreeDiamondPetTime -= (int)freeDiamondPetTimeSpan.TotalSeconds;
				if (currentCDFreeDiamondPetTime < 0) {
					currentCDFreeDiamondPetTime = 0;
				}
			}

			if(GetStrengthCount() < 5){
				currentCDStrengthTime = GetStrengthRecoverySeconds();
				currentCDStrengthTime -= (int)strengthTimeSpan.TotalSeconds;
				if(currentCDStrengthTime < 0){
					currentCDStrengthTime = 0;
				}

			}

			// The rate is elapsed seconds divided by 60 and is stored on every tick; 90 seconds
			// gives 1.5. It has no upper bound.
			float ballRate = (float)(challangeBallTimeSpan.TotalSeconds) / (GetChallangeBallRecoverySeconds ());
			SetChallangeBallRate (ballRate);
			
			if (GetChallangeBallCount () < 1) {
				currentCDChallangeBallTime = GetChallangeBallRecoverySeconds ();
				currentCDChallangeBallTime -= (int)challangeBallTimeSpan.TotalSeconds;
				if (currentCDChallangeBallTime < 0) {
					currentCDChallangeBallTime = 0;
				}
			}
			
			//恢复
			if (currentCDFreeCoinPetTime <= 0 && GetFreeCoinPetCount() <= 0) {
				AddFreeCoinPetCount (1, false);
			}
			
			//恢复
			if (currentCDFreeDiamondPetTime <= 0 && GetFreeDiamondPetCount() <= 0) {
				AddFreeDiamondPetCount (1, false);
			}

			// Once the stamp is at least a day away, the count is topped up to exactly 3 by adding
			// 3 minus the current count (1 becomes 3 by adding 2). The stamp is then moved to 9:30
			// AM today in invariant month/day/year form, so the next refill comes a day after
			// that.
			if (costCoinPetTimeSpan.TotalDays >= 1) {
				AddCostCoinPetCount (3 - GetCostCoinPetCount ());
				SetCooldown(CD_COST_COIN_PET_KEY, DateTime.Now.ToString ("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " 9:30:00 AM");
			}
			
			if (costDiamondPetTimeSpan.TotalDays >= 1) {
				AddCostDiamondPetCount (3 - GetCostDiamondPetCount ());
				SetCooldown(CD_COST_DIAMOND_PET_KEY, DateTime.Now.ToString ("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " 9:30:00 AM");
			}
		
			// Actual strength refill comes from the time service's countdown for CD_STRENGTH_KEY;
			// currentCDStrengthTime above is only the display value.
			int waterCount = ServiceFactory.SharedFactory.GetTimeService().GetCountDownAmount(CD_STRENGTH_KEY);
			
			if(waterCount >= 1 && GetStrengthCount() < 5){

				// Caps the refill so strength stops at 5. With strength 3 and 4 pending points, 7
				// ≥ 5 gives 5 − 3 = 2 points added. The countdown is then reset, and any excess
				// points are dropped.
				if(waterCount + GetStrengthCount() >= 5){
					waterCount = 5 - GetStrengthCount();
				}

				AddStrengthCount(waterCount, false);
				ServiceFactory.SharedFactory.GetTimeService().ResetCountDown(CD_STRENGTH_KEY);
				NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_STAMINA_COUNT);
			}

			//刷新倒计时界面
			NotificationCenter.DefaultCenter.PostNotification (this, NotificationConstant.UI_REFRESH_TIME);

		    yield return new WaitForSeconds (1);
			StartCoroutine (PulseRecordLoop ());
		}
	}

	void Update ()
	{

	}
	
	#region Score
	
	public int GetMaxScore ()
	{
		if (!PlayerPrefs.HasKey (MAX_SCORE_KEY)) {
			PlayerPrefs.SetInt (MAX_SCORE_KEY, 0,true);
		}
		return PlayerPrefs.GetInt (MAX_SCORE_KEY);
	}
	/// <summary>
	/// Writes only when the new score is strictly higher. The call to GetMaxScore also seeds 0 on
	/// first use.
	/// </summary>
	public void SetMaxScore (int score)
	{
		if (GetMaxScore () >= (score)) {
			return;
		}
		PlayerPrefs.SetInt (MAX_SCORE_KEY, score,true);
	}

	public int GetLatestScore ()
	{
		return PlayerPrefs.GetInt (LATEST_SCORE_KEY);
	}
	
	public void SetLatestScore (int score)
	{
		PlayerPrefs.SetInt (LATEST_SCORE_KEY, score, true);
	}

	public int GetLatestCoinGain ()
	{
		return PlayerPrefs.GetInt (LATEST_COIN_GAIN_KEY);
	}
	
	public void SetLatestCoinGain (int coinGain)
	{
		PlayerPrefs.SetInt (LATEST_COIN_GAIN_KEY, coinGain,true);
	}
	
	public int GetLatestDist ()
	{
		return PlayerPrefs.GetInt (LATEST_DIST_KEY);
	}
	
	public void SetLatestDist (int dist)
	{
		PlayerPrefs.SetInt (LATEST_DIST_KEY, dist, true);
	}
	
	public float GetLatestInGameScoreMultiplier ()
	{
		return PlayerPrefs.GetFloat (LATEST_SCORE_MULTIPLIER_KEY);
	}
	
	public void SetLatestInGameScoreMultiplier (float scoreMultiplier)
	{
		PlayerPrefs.SetFloat (LATEST_SCORE_MULTIPLIER_KEY, scoreMultiplier,true);
	}

	/// <summary>
	/// Result is (latest gain + flat bonus) × (1 + bonus percent), truncated to int. A gain of 100
	/// with a bonus of 20 and a percent of 0.5 gives 120 × 1.5 = 180.
	/// </summary>
	public int GetLastGameGainCion()
	{
		PostGameBonusData coinPostGameBonus = ServiceFactory.SharedFactory.GetSkillService ().GetPostGameMultiplierDelta ();
		int coinDelta = 0;
		float coinPercent = 1f;
		if (coinPostGameBonus != null) {
			coinDelta += coinPostGameBonus.gameOverCoinCount;
			coinPercent += coinPostGameBonus.gameOverCoinpercent;
		}

		Debug.LogError ("GetLatestCoinGain ()" + GetLatestCoinGain());
		return (int) ((GetLatestCoinGain () + coinDelta) * coinPercent);
	}

	/// <summary>
	/// Adds the team, tail, pet, badge and item bonuses, then multiplies the sum by 1 plus the
	/// summed item percents. Team 1, tail 0.2, pet 0.3, items 0.5 and a percent of 0.1 give 2.0 ×
	/// 1.1 = 2.2.
	/// </summary>
	public float GetBaseScoreMultiplier ()
	{
		#region 系统的加成
		Tail tail = ServiceFactory.SharedFactory.GetTailService ().GetUsedTail ();
		Pet pet = ServiceFactory.SharedFactory.GetPetDataService ().GetUsedPet ();
		int badgeLevel = ServiceFactory.SharedFactory.GetBadgeService ().GetBadgeLevel ();
		float tailScoreMultiplier = 0;
		float petScoreMultiplier = 0;
		float badgeScoreMultiplier = 0;
		float itemScoreMultiplier = 0;
		float finalScoreMultiplier = 1; 

		// Badge, tail and pet terms stay 0 when there is no badge level or nothing is equipped.
		if (badgeLevel > 0) {
			badgeScoreMultiplier = ServiceFactory.SharedFactory.GetBadgeService ().GetBadgeScoreMultiple (badgeLevel);
		}

		float scoreMultiply = ServiceFactory.SharedFactory.GetLineUpService ().GetTeamScoreMultiplier ();


		if (tail != null) {
			tailScoreMultiplier = ServiceFactory.SharedFactory.GetGameDataService ().GetTailScoreMultiplyValue (tail.topLevel, tail.level);
		}
		
		if (pet != null) {
			petScoreMultiplier = ServiceFactory.SharedFactory.GetGameDataService ().GetPetScoreMultiplier (pet.quality, pet.level);
		}

		List<UIScroreAddData> uiScroreAddDatas = ServiceFactory.SharedFactory.GetSkillService ().GetPreGameScoreMultiplierDelta ();
		if (uiScroreAddDatas != null) {
			foreach(UIScroreAddData scoreAddData in uiScroreAddDatas){
				if(scoreAddData.uiScroreAddCount != 0){
					itemScoreMultiplier += scoreAddData.uiScroreAddCount;
				}
				
				if(scoreAddData.uiScroreAddPercent != 0){
					finalScoreMultiplier += scoreAddData.uiScroreAddPercent;
				}
			}
		}
		
		return (scoreMultiply + tailScoreMultiplier + petScoreMultiplier + badgeScoreMultiplier + itemScoreMultiplier) * finalScoreMultiplier;

		#endregion
	}

	public void SetLastScoreMultiplier(float lastScoreMultiplier){
		PlayerPrefs.SetFloat (LASK_SCORE_MULTIPLIER_KEY, lastScoreMultiplier, true);
	}

	/// <summary>
	/// Compares the stored float with a freshly computed one using exact equality, so the result
	/// depends on SetLastScoreMultiplier having stored the output of this same calculation.
	/// </summary>
	public bool GetScoreMultiplierIsChange()
	{
		float lastScoreMultiplier = PlayerPrefs.GetFloat (LASK_SCORE_MULTIPLIER_KEY);
		float scoreMultiplier = GetBaseScoreMultiplier ();
		if (lastScoreMultiplier != scoreMultiplier) {
			return true;
		}
		return false;
	}

	#endregion

	#endregion
}

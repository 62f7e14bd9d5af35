/*
 * Declares the player profile service: coin, diamond and event coin balances, slot locks, stamina,
 * last-run score records, pet and card draw counts and prices, challenge ball state, and music and
 * audio settings. Balances change through Add calls that take a delta, not through setters.
 */
using System;

public interface IUserInfoService
{
    int GetCoinCount();
    
    int GetDiamondCount();    

    int GetEventCoinCount();

    int GetToolCount(int toolId); 

    // 操作
    void AddCoinCount(int delta);

    void AddDiamondCount(int delta);

    void AddEventCoinCount(int delta);

    void AddToolCount(int toolId, int delta);


    // SLOT

    bool IsSlotLocked(int slotId);

    /// <summary>
    /// Paired with IsSlotLocked; both calls identify the slot by an int slotId.
    /// </summary>
    void SetSlotLocked(int slotId, bool locked);


    // Stamina
    int GetStrengthCount();
    /// <summary>
    /// The bool type parameter, also taken by the free pet and card Add calls, is passed alongside
    /// every delta.
    /// </summary>
    void AddStrengthCount(int delta, bool type);
    int GetStrengthRecoverySeconds();

    // Score
    // 最高分
    int GetMaxScore();
    void SetMaxScore(int score);
    // 最近分数
    int GetLatestScore();
    void SetLatestScore(int score);
    // 最近一次获取的金币数
    int GetLatestCoinGain();
    void SetLatestCoinGain(int coinGain);

    // 最近一次距离
    int GetLatestDist();
    void SetLatestDist(int dist);

    // 游戏内分数倍率
    float GetLatestInGameScoreMultiplier();
    void SetLatestInGameScoreMultiplier(float scoreMultiplier);

    //基础倍率
    float GetBaseScoreMultiplier();

    /// <summary>
    /// Besides the multiplier getters, a change flag and SetLastScoreMultiplier expose a previous
    /// multiplier value separately.
    /// </summary>
    bool GetScoreMultiplierIsChange();

    void SetLastScoreMultiplier(float lastScoreMultiplier);

    int GetLastGameGainCion();
    int GetFreeCoinPetCount();
    int GetFreeDiamondPetCount();

    int GetCostCoinPetCount();
    int GetCostDiamondPetCount();
    void AddFreeCoinPetCount(int delta, bool type);
    void AddFreeDiamondPetCount(int delta, bool type);

    void ReduceFreeCoinPetCount();
    void ReduceFreeDiamondPetCount();

    void ReduceCostCoinPetCount();
    void ReduceCostDiamondPetCount();

    int GetCurrentFreeDiamondPetCooldown();
    int GetCurrentFreeCoinPetCooldown();
    int GetCostCoinPetPrice();
    int GetCostDiamondPetPrice();

    int GetFreeCoinCardCount();
    int GetFreeDiamondCardCount();
    void AddFreeCoinCardCount(int delta, bool type);
    void AddFreeDiamondCardCount(int delta, bool type);

    int GetCostCoinCardPrice();
    int GetCostDiamondCardPrice();
    int GetTenTimesCostCoinCardPrice();
    int GetTenTimesCostDiamondCardPrice();

    /// <summary>
    /// The count has both an absolute setter and Add/Reduce calls, and Reduce takes no argument.
    /// </summary>
    int GetChallangeBallCount();
    void SetChallangeBallCount(int count);
    void AddChallengeBallCount(int delta);
    void ReduceChallengeBallCount();
    int GetCurrentChallangeBallCooldown();

    float GetChallangeBallRate();
    void SetChallangeBallRate(float rate);
    void AddChallangeBallRate(float delta);

    /// <summary>
    /// The last cooldown is kept as a String, unlike the int cooldown getter above.
    /// </summary>
    String GetLastChallangeBallCoolDown();
    void SetLastChallangeBallCoolDown(String cd);

    // Settings
    void SetMusicStutas(int status);
    void SetAudioStutas(int status);

    /// <summary>
    /// Music and audio status are plain int values, and no allowed range is declared here.
    /// </summary>
    int GetMusicStutas();
    int GetAudioStutas();
}

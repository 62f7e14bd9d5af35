using UnityEngine;

public interface IBadgeService {

    //种族等级 种族称号
    int GetBadgeLevel();

    /// <summary>
    /// Takes a single int and returns nothing, so callers cannot read back the resulting level from
    /// this call.
    /// </summary>
    void SetBadgeLevel(int detal);

    float GetBadgeRequiredScoreMultiple(int badgeLevel);

    /// <summary>
    /// Gets the badge score multiple.
    /// </summary>
    /// <returns>The badge score multiple.</returns>
    /// <param name="badgeLevel">Badge level.</param>
    float GetBadgeScoreMultiple(int badgeLevel);

    //根据等级获取奖励
    string GetRewardDescription(int badgeLevel);

    //获取挑战名字
    string GetBadgeChallangeName(int badgeLevel);

    //升级名字
    string GetNextBadgeName(int badgeLevel);

    //获取种族挑战的最后的关卡
    int GetLastActiveBadgeTaskId();
    //设置
    void SetLastActiveBadgeTaskId(int id);

    //判断是否通过种族挑战
    bool JudgeCompleteBadgeTask();

    /// <summary>
    /// Sets the flag that JudgeCompleteBadgeTask reports.
    /// </summary>
    void SetCompleteBadgeTask(bool boolean);

    //判断是否可以进行挑战
    bool GetCanDoBadgeChallange();
    /// <summary>
    /// Sets the flag that GetCanDoBadgeChallange reports.
    /// </summary>
    void SetCanDoBadgeChallange(bool boolean);

    //判断是否提示可以进行种族挑战
    bool GetNoticeBadgeChallange();
    /// <summary>
    /// Sets the flag that GetNoticeBadgeChallange reports.
    /// </summary>
    void SetNoticeBadgeChallange(bool boolean);

    //更新主页锁头
    void UpdateBadgeLock();

    //升级
    void UpdateToNextBadge();

    /// <summary>
    /// Returns nothing despite the Get prefix; callers see its effect only through other state.
    /// </summary>
    void GetBadgeChallangeReward();
}

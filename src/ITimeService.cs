/*
 * Declares a keyed timing service in which string keys name countdowns, daily counts and total
 * counts, each with register, use or query, and unregister calls.
 */
using System;

public interface ITimeService
{
    // 记录、使用倒计时
    void RegisterCountDown(String key, int duration);
    // 记录、使用 每日计数
    void RegisterDailyAmount(String key, int count);
    void UseDailyAmountCount(String key);

    // 记录、使用 累计计数
    void RegisterTotalAmount(String key, int count);
    void UseTotalAmountCount(String key);

    // 清除倒计时
    void UnregisterCountDown(String key);
    // 清除每日计数
    void UnregisterDailyAmount(String key);
    // 清除累计计数
    void UnregisterTotalAmount(String key);
    // 重置
    void ResetCountDown(String key);

    /// <summary>
    /// The offset variant of the daily count takes an extra int offSetTime and has its own use and
    /// get calls.
    /// </summary>
    void RegisterDailyAmountOffSet(String key, int count,int offSetTime);
    void UseDailyAmountCountOffSet(String key);

    // 获取计数
    int GetCountDownAmount(String key);
    // 获取剩余时间
    int GetCountDownRemainedDuration(String key);

    // 获取每日计数
    int GetDailyAmount(String key);

	// 获取每日偏转计数
    int GetDailyAmountOffSet(String key);

    // 累计计数
    int GetTotalAmount(String key);
}

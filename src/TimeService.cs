using System;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Counters kept in PreviewLabs.PlayerPrefs under a prefix plus the key: a count-down is stored as
/// "duration,start ticks", a daily amount as its count, a daily offset amount as "count,offset".
/// </summary>
public class TimeService : ITimeService
{
    public static string countDownKey = "countDownKey";
    public static string dailyAmountKey = "dailyAmountKey";
    public static string dailyAmountOffSetKey = "dailyAmountOffSetKey";

    public void RegisterCountDown(String key, int duration) { PlayerPrefs.SetString(countDownKey + key, duration + "," + DateTime.Now.Ticks, true); }
    public void RegisterDailyAmount(String key, int count) { PlayerPrefs.SetString(dailyAmountKey + key, count.ToString(), true); }
    public void UseDailyAmountCount(String key) { throw new System.NotImplementedException(); }
    public void RegisterTotalAmount(String key, int count) { throw new System.NotImplementedException(); }
    public void UseTotalAmountCount(String key) { throw new System.NotImplementedException(); }
    public void UnregisterCountDown(String key) { throw new System.NotImplementedException(); }
    public void UnregisterDailyAmount(String key) { throw new System.NotImplementedException(); }
    public void UnregisterTotalAmount(String key) { throw new System.NotImplementedException(); }

    // The count starts again from now, keeping its duration.
    public void ResetCountDown(String key) { RegisterCountDown(key, int.Parse(PlayerPrefs.GetString(countDownKey + key).Split(',')[0])); }
    public void RegisterDailyAmountOffSet(String key, int count, int offSetTime) { PlayerPrefs.SetString(dailyAmountOffSetKey + key, count + "," + offSetTime, true); }
    public void UseDailyAmountCountOffSet(String key) { throw new System.NotImplementedException(); }

    /// <summary>
    /// Whole durations passed since the count-down was registered or last reset; 0 if never registered.
    /// </summary>
    public int GetCountDownAmount(String key)
    {
        if (!PlayerPrefs.HasKey(countDownKey + key)) return 0;
        string[] v = PlayerPrefs.GetString(countDownKey + key).Split(',');
        return (int)((DateTime.Now.Ticks - long.Parse(v[1])) / (int.Parse(v[0]) * TimeSpan.TicksPerSecond));
    }
    public int GetCountDownRemainedDuration(String key) { throw new System.NotImplementedException(); }
    public int GetDailyAmount(String key) { throw new System.NotImplementedException(); }
    public int GetDailyAmountOffSet(String key) { throw new System.NotImplementedException(); }
    public int GetTotalAmount(String key) { throw new System.NotImplementedException(); }
}

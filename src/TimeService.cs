using System;

public class TimeService : ITimeService
{
    public static string countDownKey = "countDownKey";
    public static string dailyAmountOffSetKey = "dailyAmountOffSetKey";

    public void RegisterCountDown(String key, int duration) { throw new System.NotImplementedException(); }
    public void RegisterDailyAmount(String key, int count) { throw new System.NotImplementedException(); }
    public void UseDailyAmountCount(String key) { throw new System.NotImplementedException(); }
    public void RegisterTotalAmount(String key, int count) { throw new System.NotImplementedException(); }
    public void UseTotalAmountCount(String key) { throw new System.NotImplementedException(); }
    public void UnregisterCountDown(String key) { throw new System.NotImplementedException(); }
    public void UnregisterDailyAmount(String key) { throw new System.NotImplementedException(); }
    public void UnregisterTotalAmount(String key) { throw new System.NotImplementedException(); }
    public void ResetCountDown(String key) { throw new System.NotImplementedException(); }
    public void RegisterDailyAmountOffSet(String key, int count, int offSetTime) { throw new System.NotImplementedException(); }
    public void UseDailyAmountCountOffSet(String key) { throw new System.NotImplementedException(); }
    public int GetCountDownAmount(String key) { throw new System.NotImplementedException(); }
    public int GetCountDownRemainedDuration(String key) { throw new System.NotImplementedException(); }
    public int GetDailyAmount(String key) { throw new System.NotImplementedException(); }
    public int GetDailyAmountOffSet(String key) { throw new System.NotImplementedException(); }
    public int GetTotalAmount(String key) { throw new System.NotImplementedException(); }
}

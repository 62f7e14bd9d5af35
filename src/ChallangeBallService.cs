using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The two challenge balls of a badge task: the held balls are full and the recovery rate fills the
/// next, e.g. one ball held and a rate of 0.25 give 1 and 0.25.
/// </summary>
public class ChallangeBallService : IChallangeBallService
{
    public IList<ChallangeBall> GetChallangeBalls(int id, bool isNewBool)
    {
        IUserInfoService userInfo = ServiceFactory.SharedFactory.GetUserInfoService();
        float fill = userInfo.GetChallangeBallCount() + userInfo.GetChallangeBallRate();
        List<ChallangeBall> balls = new List<ChallangeBall>();
        for (int i = 0; i < 2; i++)
            balls.Add(new ChallangeBall { percentage = Mathf.Clamp01(fill - i) });
        return balls;
    }
}

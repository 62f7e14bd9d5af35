using UnityEngine;

/// <summary>
/// Reward type is a string key and the amount is an int; the result is an int.
/// </summary>
public interface IRewardService {

    int CollectReward(string rewardType, int rewardCount);

}

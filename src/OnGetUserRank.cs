/// <summary>
/// Callback type that hands a GetUserRankResult to its subscriber.
/// </summary>
public delegate void OnGetUserRank(GetUserRankResult getUserRankResult);

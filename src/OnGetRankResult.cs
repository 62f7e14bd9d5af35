/// <summary>
/// Callback type that hands a NearByRank result to its subscriber.
/// </summary>
public delegate void OnGetRankResult(NearByRank nearByRank);

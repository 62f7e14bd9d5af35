/// <summary>
/// Callback type that hands a GetActiveEventInfoListResult to its subscriber.
/// </summary>
public delegate void OnGetActiveEventInfoList(GetActiveEventInfoListResult getActiveEventInfoListResult);

/// <summary>
/// Callback type that hands a GetServerTimeResult to its subscriber.
/// </summary>
public delegate void OnGetServerTime(GetServerTimeResult getServerTimeResult);

/// <summary>
/// Callback type that hands a GetEventTopNResult to its subscriber.
/// </summary>
public delegate void OnGetEventTopN(GetEventTopNResult getEventTopNResult);

/// <summary>
/// Callback type that hands an EventInfo result to its subscriber.
/// </summary>
public delegate void OnGetAllEventInfo(EventInfo getAllEventInfoResult);

/// <summary>
/// Callback type that hands a JoinEventResult to its subscriber.
/// </summary>
public delegate void OnJoinEvent(JoinEventResult joinEventResult);

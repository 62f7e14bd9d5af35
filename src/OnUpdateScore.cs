/// <summary>
/// Callback type that hands an UpdateScoreResult to its subscriber.
/// </summary>
public delegate void OnUpdateScore(UpdateScoreResult updateScoreResult);

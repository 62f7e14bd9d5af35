/// <summary>
/// A game-mode enum with a single value, GAME_MODE_BADGE, numbered 4.
/// </summary>
public enum GAME_MODE_TYPE
{
    GAME_MODE_BADGE = 4,
}

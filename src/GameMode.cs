/// <summary>
/// An enum whose single value, Normal, is given the number 2.
/// </summary>
public enum GameMode
{
    Normal = 2,
}

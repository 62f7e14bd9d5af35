/// <summary>
/// One challenge ball; ChallangeBallService sets percentage to its fill, clamped to 0..1.
/// </summary>
public class ChallangeBall
{
    public float percentage;
}

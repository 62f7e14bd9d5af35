/// <summary>
/// Tail record filled by TailService from its table; level 0 means unowned.
/// </summary>
public class Tail
{
    public string name;
    public string image;
    public int level;
    public int topLevel;
}

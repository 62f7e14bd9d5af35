/// <summary>
/// A class with no fields or methods, so it carries no state.
/// </summary>
public class DailyTask
{
}

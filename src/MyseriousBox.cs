/// <summary>
/// Declares a type with no fields or methods of its own.
/// </summary>
public class MyseriousBox
{
}

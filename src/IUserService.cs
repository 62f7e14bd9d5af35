/// <summary>
/// Exposes a single call that returns an int user id.
/// </summary>
public interface IUserService
{
    int GetUserId();
}

public class UserService : IUserService
{
    public int GetUserId() { throw new System.NotImplementedException(); }
}

using System.Collections.Generic;

public class ChallangeBallService : IChallangeBallService
{
    public IList<ChallangeBall> GetChallangeBalls(int id, bool isNewBool) { throw new System.NotImplementedException(); }
}

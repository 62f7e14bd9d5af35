/// <summary>
/// Protobuf record of a user's best score, distance, level and stars, and card count, tagged 1 to
/// 5.
/// </summary>
[ProtoBuf.ProtoContract]
public class RankUserStats
{
    [ProtoBuf.ProtoMember(1)] public int maxScore;
    [ProtoBuf.ProtoMember(2)] public int maxDist;
    [ProtoBuf.ProtoMember(3)] public int maxLevel;
    [ProtoBuf.ProtoMember(4)] public int maxStar;
    [ProtoBuf.ProtoMember(5)] public int cardCount;
}

/// <summary>
/// Protobuf user record: id, name and stats, tagged 1 to 3.
/// </summary>
[ProtoBuf.ProtoContract]
public class RankUser
{
    [ProtoBuf.ProtoMember(1)] public int id;
    [ProtoBuf.ProtoMember(2)] public string name;
    [ProtoBuf.ProtoMember(3)] public RankUserStats stats;
}

/// <summary>
/// Protobuf entry: event id, event score and the ranked user, tagged 1 to 3.
/// </summary>
[ProtoBuf.ProtoContract]
public class RankInfo
{
    [ProtoBuf.ProtoMember(1)] public int eventId;
    [ProtoBuf.ProtoMember(2)] public int eventScore;
    [ProtoBuf.ProtoMember(3)] public RankUser user;
}

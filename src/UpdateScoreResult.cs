/// <summary>
/// Protobuf reply holding an event id as field 1 and a rank as field 2.
/// </summary>
[ProtoBuf.ProtoContract]
public class UpdateScoreResult
{
    [ProtoBuf.ProtoMember(1)] public int eventId;
    [ProtoBuf.ProtoMember(2)] public int userRank;
}

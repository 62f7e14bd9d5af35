/// <summary>
/// The GET_USER_RANK reply, whose single field, count, is protobuf field 1.
/// </summary>
[ProtoBuf.ProtoContract]
public class GetUserRankResult
{
    [ProtoBuf.ProtoMember(1)] public int count;
}

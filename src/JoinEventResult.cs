/// <summary>
/// The JOIN_EVENT reply; it carries a groupId as protobuf field 1.
/// </summary>
[ProtoBuf.ProtoContract]
public class JoinEventResult
{
    [ProtoBuf.ProtoMember(1)] public int groupId;
}

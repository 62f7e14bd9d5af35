/// <summary>
/// A protobuf contract with no members, so it carries no data.
/// </summary>
[ProtoBuf.ProtoContract]
public class GetEventTopNResult
{
}

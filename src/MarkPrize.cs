/// <summary>
/// Protobuf prize record: a type string and a count, tagged 1 and 2.
/// </summary>
[ProtoBuf.ProtoContract]
public class MarkPrize
{
    [ProtoBuf.ProtoMember(1)] public string type;
    [ProtoBuf.ProtoMember(2)] public int count;
}

/// <summary>
/// Protobuf message of eight int fields numbered 1 to 8; those numbers, not the names, fix the wire
/// layout peers decode.
/// </summary>
[ProtoBuf.ProtoContract]
public class UpdateScoreParam
{
    [ProtoBuf.ProtoMember(1)] public int eventId;
    [ProtoBuf.ProtoMember(2)] public int userId;
    [ProtoBuf.ProtoMember(3)] public int score;
    [ProtoBuf.ProtoMember(4)] public int scoreMultiple;
    [ProtoBuf.ProtoMember(5)] public int member1;
    [ProtoBuf.ProtoMember(6)] public int member2;
    [ProtoBuf.ProtoMember(7)] public int member3;
    [ProtoBuf.ProtoMember(8)] public int member4;
}

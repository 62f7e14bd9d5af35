/*
 * The GET_SERVER_TIME reply, carrying the server's current time as protobuf field 1.
 */
using System;

[ProtoBuf.ProtoContract]
public class GetServerTimeResult
{
    [ProtoBuf.ProtoMember(1)] public DateTime nowTime;
}

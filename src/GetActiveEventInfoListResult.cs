/*
 * The GET_ACTIVE_EVENT_INFO_LIST reply, carrying the server's events as protobuf field 1.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class GetActiveEventInfoListResult
{
    [ProtoBuf.ProtoMember(1)] public List<EventInfo> eventList;
}

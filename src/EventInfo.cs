/*
 * An event, decoded from the server's protobuf reply or the bundled JSON list: id, background
 * name, landmark prizes and its open dates.
 */
using System;
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class EventInfo
{
    [ProtoBuf.ProtoMember(1)] public int eventId;
    [ProtoBuf.ProtoMember(2)] public string eventBackGroundName;
    [ProtoBuf.ProtoMember(3)] public List<EventLandMarkPrize> eventLandMarkPrize;
    /// <summary>The event is open from startTime until endTime (EventLocalService.GetEventStatus).</summary>
    [ProtoBuf.ProtoMember(4)] public DateTime startTime;
    [ProtoBuf.ProtoMember(5)] public DateTime endTime;
}

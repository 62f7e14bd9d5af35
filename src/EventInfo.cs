using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class EventInfo
{
    [ProtoBuf.ProtoMember(1)] public int eventId;
    [ProtoBuf.ProtoMember(2)] public string eventBackGroundName;
    [ProtoBuf.ProtoMember(3)] public List<EventLandMarkPrize> eventLandMarkPrize;
}

/*
 * EventLocalService turns markCount into a milestone task's targetCount and markPrize into its
 * rewards.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class EventLandMarkPrize
{
    [ProtoBuf.ProtoMember(1)] public int markCount;
    [ProtoBuf.ProtoMember(2)] public List<MarkPrize> markPrize;
}

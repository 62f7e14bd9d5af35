/*
 * Protobuf contract of one RankInfo and two RankInfo lists, tagged 1 to 3.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class NearByRank
{
    [ProtoBuf.ProtoMember(1)] public RankInfo userSelf;
    [ProtoBuf.ProtoMember(2)] public List<RankInfo> higherRanks;
    [ProtoBuf.ProtoMember(3)] public List<RankInfo> lowerRanks;
}

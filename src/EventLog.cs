using ProtoBuf;

/// <summary>
/// The event server's request messages. GET_RANK, JOIN_EVENT and GET_USER_RANK send a
/// UserEventRequest, UPDATE_SCORE sends UpdateScoreParam, GET_SERVER_TIME and
/// GET_ACTIVE_EVENT_INFO_LIST send an empty body; replies are the *Result classes.
/// </summary>
namespace EventLog
{
	[ProtoContract]
	public class UserEventRequest
	{
		[ProtoMember(1)] public int userId;
		[ProtoMember(2)] public int eventId;
	}
}

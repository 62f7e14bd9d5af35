using System;
using System.Net.Http;
using EventLog;
using ProtoBuf;

/// <summary>
/// The game's client of the event server: one POST a call to the base address in
/// Resources/ServerSettings plus the call's ServiceCallEnum name, protobuf messages both ways.
/// The typed callback gets the reply, or null when the server rejects the call or cannot be
/// reached. The call completes before it returns, so the callback runs on the caller's thread.
/// </summary>
public class EventServiceAsync {
	static HttpClient http = new HttpClient();
	static string baseAddress = ((UnityEngine.TextAsset)UnityEngine.Resources.Load("ServerSettings")).text.Trim();

	/// <summary>
	/// Hands the reply's bytes to onResult, or null bytes when the call failed.
	/// </summary>
	void call (ServiceCallEnum name, object request, OnResultDelegate onResult) {
		byte[] result = null;
		try {
			System.IO.MemoryStream body = new System.IO.MemoryStream();
			if (request != null) Serializer.NonGeneric.Serialize(body, request);
			HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, baseAddress + name) { Content = new ByteArrayContent(body.ToArray()) };
			message.Headers.ConnectionClose = true;
			HttpResponseMessage reply = http.Send(message);
			if (reply.IsSuccessStatusCode) result = reply.Content.ReadAsByteArrayAsync().Result;
		} catch (Exception) {
		}
		onResult(result, result == null ? 0 : result.Length);
	}

	static T read<T> (byte[] result, int length) {
		return result == null ? default(T) : Serializer.Deserialize<T>(new System.IO.MemoryStream(result, 0, length));
	}

	public void getActiveEventInfoList (OnGetActiveEventInfoList callback) {
		call(ServiceCallEnum.GET_ACTIVE_EVENT_INFO_LIST, null, (r, n) => callback(read<GetActiveEventInfoListResult>(r, n)));
	}

	public void getRank (int userId, int eventId, OnGetRankResult callback) {
		call(ServiceCallEnum.GET_RANK, new UserEventRequest { userId = userId, eventId = eventId }, (r, n) => callback(read<NearByRank>(r, n)));
	}

	public void getServerTime (OnGetServerTime callback) {
		call(ServiceCallEnum.GET_SERVER_TIME, null, (r, n) => callback(read<GetServerTimeResult>(r, n)));
	}

	public void getUserRank (int userId, int eventId, OnGetUserRank callback) {
		call(ServiceCallEnum.GET_USER_RANK, new UserEventRequest { userId = userId, eventId = eventId }, (r, n) => callback(read<GetUserRankResult>(r, n)));
	}

	public void joinEvent (int userId, int eventId, OnJoinEvent callback) {
		call(ServiceCallEnum.JOIN_EVENT, new UserEventRequest { userId = userId, eventId = eventId }, (r, n) => callback(read<JoinEventResult>(r, n)));
	}

	public void updateScore (UpdateScoreParam param, OnUpdateScore callback) {
		call(ServiceCallEnum.UPDATE_SCORE, param, (r, n) => callback(read<UpdateScoreResult>(r, n)));
	}
}

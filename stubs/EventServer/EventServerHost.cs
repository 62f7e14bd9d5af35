// Stands in for the game's event server: a small HTTP server on 127.0.0.1, at the address of the game's
// settings file (Resources/ServerSettings.txt), holding events, joined groups and scores in memory from
// seed.json and computing ranks for real. One POST a call, its path the call's ServiceCallEnum name, protobuf
// bodies both ways (the game's EventLog requests and *Result replies; the classes below mirror their field
// numbers). A call for an event it does not hold, or by a player not in that event, is rejected with 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading;
using ProtoBuf;

namespace EventServer
{
	[ProtoContract] public class UserEvent { [ProtoMember(1)] public int userId; [ProtoMember(2)] public int eventId; }
	[ProtoContract] public class ScoreParam { [ProtoMember(1)] public int eventId; [ProtoMember(2)] public int userId; [ProtoMember(3)] public int score; [ProtoMember(4)] public int scoreMultiple; }
	[ProtoContract] public class Prize { [ProtoMember(1)] public string type; [ProtoMember(2)] public int count; }
	[ProtoContract] public class LandMark { [ProtoMember(1)] public int markCount; [ProtoMember(2)] public List<Prize> markPrize; }
	[ProtoContract] public class EventInfo { [ProtoMember(1)] public int eventId; [ProtoMember(2)] public string eventBackGroundName; [ProtoMember(3)] public List<LandMark> eventLandMarkPrize; [ProtoMember(4)] public DateTime startTime; [ProtoMember(5)] public DateTime endTime; }
	[ProtoContract] public class EventList { [ProtoMember(1)] public List<EventInfo> eventList; }
	[ProtoContract] public class ServerTime { [ProtoMember(1)] public DateTime nowTime; }
	[ProtoContract] public class Number { [ProtoMember(1)] public int value; }   // JoinEventResult.groupId, GetUserRankResult.count
	[ProtoContract] public class ScoreResult { [ProtoMember(1)] public int eventId; [ProtoMember(2)] public int userRank; }
	[ProtoContract] public class Stats { [ProtoMember(1)] public int maxScore; [ProtoMember(2)] public int maxDist; [ProtoMember(3)] public int maxLevel; [ProtoMember(4)] public int maxStar; [ProtoMember(5)] public int cardCount; }
	[ProtoContract] public class User { [ProtoMember(1)] public int id; [ProtoMember(2)] public string name; [ProtoMember(3)] public Stats stats = new Stats(); }
	[ProtoContract] public class Rank { [ProtoMember(1)] public int eventId; [ProtoMember(2)] public int eventScore; [ProtoMember(3)] public User user; }
	[ProtoContract] public class NearBy { [ProtoMember(1)] public Rank userSelf; [ProtoMember(2)] public List<Rank> higherRanks; [ProtoMember(3)] public List<Rank> lowerRanks; }

	public sealed class EventServerHost : IDisposable
	{
		// seed.json: the events, and player ranges: every id n from..to joins that event with score n, every stat n, name "A"+n.
		class Seed { public List<EventInfo> events; public List<PlayerRange> players; }
		class PlayerRange { public int eventId, from, to; }
		class Player { public User user; public int score, group; }

		readonly Dictionary<int, EventInfo> events = new Dictionary<int, EventInfo>();
		readonly Dictionary<int, List<Player>> players = new Dictionary<int, List<Player>>();
		readonly HttpListener listener = new HttpListener();
		readonly Thread loop;

		public static EventServerHost StartFromSeed() { return new EventServerHost(); }

		EventServerHost()
		{
			Seed seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")), new JsonSerializerOptions { IncludeFields = true });
			foreach (EventInfo e in seed.events) { events[e.eventId] = e; players[e.eventId] = new List<Player>(); }
			foreach (PlayerRange r in seed.players)
				for (int n = r.from; n <= r.to; n++)
					Add(r.eventId, new User { id = n, name = "A" + n, stats = new Stats { maxScore = n, maxDist = n, maxLevel = n, maxStar = n, cardCount = n } }).score = n;
			listener.Prefixes.Add(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "ServerSettings.txt")).Trim());
			listener.Start();
			loop = new Thread(() => { try { while (true) Serve(listener.GetContext()); } catch (Exception) { } }) { IsBackground = true };
			loop.Start();
		}

		public void Dispose() { listener.Close(); loop.Join(); }

		// Groups hold 100 players each, in joining order.
		Player Add(int eventId, User user)
		{
			Player p = new Player { user = user, group = players[eventId].Count / 100 + 1 };
			players[eventId].Add(p);
			return p;
		}

		void Serve(HttpListenerContext context)
		{
			Stream body = context.Request.InputStream;
			object reply = null;
			string call = context.Request.Url.AbsolutePath.Trim('/');
			if (call == "GET_SERVER_TIME") reply = new ServerTime { nowTime = DateTime.Now };
			else if (call == "GET_ACTIVE_EVENT_INFO_LIST") reply = new EventList { eventList = events.Values.Where(e => e.endTime > DateTime.Now).ToList() };
			else if (call == "UPDATE_SCORE") reply = UpdateScore(Serializer.Deserialize<ScoreParam>(body));
			else
			{
				UserEvent r = Serializer.Deserialize<UserEvent>(body);
				Player self = players.ContainsKey(r.eventId) ? players[r.eventId].Find(p => p.user.id == r.userId) : null;
				if (call == "JOIN_EVENT" && events.ContainsKey(r.eventId)) reply = new Number { value = (self ?? Add(r.eventId, new User { id = r.userId })).group };
				else if (call == "GET_USER_RANK" && self != null) reply = new Number { value = Ahead(r.eventId, self) };
				else if (call == "GET_RANK" && self != null) reply = NearByRank(r.eventId, self);
			}
			context.Response.StatusCode = reply == null ? 404 : 200;
			if (reply != null) Serializer.NonGeneric.Serialize(context.Response.OutputStream, reply);
			context.Response.Close();
		}

		int Ahead(int eventId, Player self) { return players[eventId].Count(p => p.score > self.score); }

		// The submitted score times its multiple; the player keeps their best.
		ScoreResult UpdateScore(ScoreParam param)
		{
			Player self = players.ContainsKey(param.eventId) ? players[param.eventId].Find(p => p.user.id == param.userId) : null;
			if (self == null) return null;
			self.score = Math.Max(self.score, param.score * param.scoreMultiple);
			return new ScoreResult { eventId = param.eventId, userRank = Ahead(param.eventId, self) + 1 };
		}

		// The 50 players ranked just above (nearest first) and the 50 just below (nearest first).
		NearBy NearByRank(int eventId, Player self)
		{
			List<Player> order = players[eventId].OrderByDescending(p => p.score).ThenBy(p => p.user.id).ToList();
			int at = order.IndexOf(self);
			Func<Player, Rank> rank = p => new Rank { eventId = eventId, eventScore = p.score, user = p.user };
			return new NearBy { userSelf = rank(self), higherRanks = Enumerable.Range(1, Math.Min(50, at)).Select(k => rank(order[at - k])).ToList(), lowerRanks = order.Skip(at + 1).Take(50).Select(rank).ToList() };
		}
	}
}

using LitJson;
using UnityEngine;

public class PlayerDataProvider {
	private static JsonData players;

	/// <summary>Character table indexed [characterId]["name"], ["3dmodel"], ...</summary>
	public static JsonData getPlayers () {
		// PlayerData keys each character by its id; the ids become positions of one array, unused
		// positions holding null, so ids 100 and up index it too.
		if (players == null) {
			JsonData byId = JsonMapper.ToObject(((TextAsset)Resources.Load("PlayerData")).text);
			players = new JsonData();
			players.SetJsonType(JsonType.Array);
			foreach (string id in byId.Keys) {
				while (players.Count <= int.Parse(id)) players.Add(null);
				players[int.Parse(id)] = byId[id];
			}
		}
		return players;
	}
}

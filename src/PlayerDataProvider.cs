using LitJson;

public class PlayerDataProvider {
	/// <summary>Character table indexed [characterId]["name"], ["3dmodel"], ...</summary>
	public static JsonData getPlayers () {
		throw new System.NotImplementedException();
	}
}

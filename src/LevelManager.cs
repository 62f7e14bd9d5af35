public class LevelManager {
	public string GetCurrentLevel () {
		throw new System.NotImplementedException();
	}
}

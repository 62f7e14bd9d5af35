public class GameStarter {
	private static GameStarter _sharedGameStarter;

	public static GameStarter SharedGameStarter {
		get {
			if (_sharedGameStarter == null) _sharedGameStarter = new GameStarter();
			return _sharedGameStarter;
		}
	}

	public void StartGame (int gameMode) {
		throw new System.NotImplementedException();
	}
}

using UnityEngine;

public class GameStarter {
	// The run's level.
	public const string GAME_LEVEL = "SceneForPaishouFinalTang";

	private static GameStarter _sharedGameStarter;

	public static GameStarter SharedGameStarter {
		get {
			if (_sharedGameStarter == null) _sharedGameStarter = new GameStarter();
			return _sharedGameStarter;
		}
	}

	// Only the current mode changes: a last mode the caller stored before the start is kept.
	public void StartGame (int gameMode) {
		IGameModeService modes = ServiceFactory.SharedFactory.GetGameModeService();
		int lastMode = modes.GetLastGameMode();
		modes.SetCurrentGameMode(gameMode);
		modes.SetLastGameMode(lastMode);
		Application.LoadLevel(GAME_LEVEL);
	}
}

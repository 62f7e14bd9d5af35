using UnityEngine;

public class GameModeService : IGameModeService 
{

	public GameModeService(){}	
		
	//when login game, set 1 
	//either click start normal or start challange
	public const int UI_MODE = 1;
		
	//click game over in ui mode, and save current ui mode
	//game over ui, return to last ui mode, if click into game mode again
	public const int NORMAL_MODE = 2;
		
	//click challange to enter challange mode, 
	//then if come back from challange, it will cover the current mode
	public const int CHALLANGE_MODE = 4;
	
	public const int EVENT_MODE = 8;
		
    public static string GAME_MODE_KEY = "GAME_MODE_KEY";
	public static string LAST_GAME_MODE_KEY = "LAST_GAME_MODE_KEY";
	
	/// <summary>
	/// The first read writes UI_MODE to PlayerPrefs, so a fresh install starts in UI mode.
	/// </summary>
	public int GetCurrentGameMode ()
	{		
		if( PlayerPrefs.HasKey( GAME_MODE_KEY ) == false )
		{
			PlayerPrefs.SetInt(GAME_MODE_KEY, UI_MODE);
		}
		
		return PlayerPrefs.GetInt(GAME_MODE_KEY);
		
	}

	/// <summary>
	/// The old mode must be read before the new one is written. Setting the same mode twice also
	/// makes the last mode equal the current one.
	/// </summary>
	public void SetCurrentGameMode (int currentGameMode)
	{
		int previousMode = GetCurrentGameMode();
		
		SetLastGameMode(previousMode);
		
		PlayerPrefs.SetInt(GAME_MODE_KEY, currentGameMode);
	}
	
	public int GetLastGameMode ()
	{
		if( PlayerPrefs.HasKey( LAST_GAME_MODE_KEY ) == false )
		{
			PlayerPrefs.SetInt(LAST_GAME_MODE_KEY, UI_MODE);
		}
		
		return PlayerPrefs.GetInt(LAST_GAME_MODE_KEY);
	}
	
	public void SetLastGameMode (int inGameMode)
	{
		PlayerPrefs.SetInt(LAST_GAME_MODE_KEY, inGameMode);
	}
	
}

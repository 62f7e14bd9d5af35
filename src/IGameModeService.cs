/*
 * Getters and setters for a current and a last game mode, as ints.
 */
using UnityEngine;

public interface IGameModeService {


    int GetCurrentGameMode();

    void SetCurrentGameMode(int currentMode);

    int GetLastGameMode();

    void SetLastGameMode(int inGameMode);
}

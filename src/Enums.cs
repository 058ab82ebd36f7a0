/*
 * Shared enums for difficulty level and the game's overall state.
 */
using UnityEngine; 

public class Enums : MonoBehaviour 
{ 
    public enum GameLevel { easy, medium, hard };

    public enum GameState {
        waiting,
        start, play, stop,
        paused, menu, options,
        gameOver, missionCompleted
    };

}

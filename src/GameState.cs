/// <summary>
/// State of a play. Bath_Ready is also compared with the loaded scene index (the stage map, 4).
/// </summary>
public enum GameState { Ready, Play, Pause, GameOver, Bath_Ready }

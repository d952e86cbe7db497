/// <summary>
/// Kind of SATI (the player's character) chosen for a play.
/// </summary>
public enum SatisfactionType { Ink3 }

/// <summary>
/// How an enemy enters: Normal from the screen edge, Middle fading in at a point on the screen.
/// </summary>
public enum SpawnType { Normal, Middle }

/// <summary>
/// Side of the screen that a sideways wave comes from.
/// </summary>
public enum SpawnDirection { Left, Right }

/// <summary>
/// How a boss child is placed: at an angle and distance from the boss, or at a grid offset.
/// </summary>
public enum BossChildSpawnType { Circle, Grid }

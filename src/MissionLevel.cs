/// <summary>
/// Difficulty of a mission; sheets store it as a number and scripts test "above 0" for hard.
/// </summary>
public enum MissionLevel { Normal, Hard }

/// <summary>
/// Difficulty of a path (strawberry lines, boss children); sheets store it as a number.
/// </summary>
public enum LevelOfDifficulty { Easy, Normal, Hard }

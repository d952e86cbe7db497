/// <summary>
/// Time of day of a stage map; sheets store it as a number.
/// </summary>
public enum DayTime { Day }

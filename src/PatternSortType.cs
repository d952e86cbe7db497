/// <summary>
/// Order in which the enemies of a peach pattern appear; sheets store it as a number.
/// </summary>
public enum PatternSortType { None }

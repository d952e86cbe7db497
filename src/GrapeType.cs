/// <summary>
/// How a grape lays out its eggs: in a row, in a column, at random in an area, or at listed points.
/// </summary>
public enum GrapeType { Horizontal, Vertical, RndArea, Special }

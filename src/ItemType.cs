/// <summary>
/// Item that a play may start with.
/// </summary>
public enum ItemType { None }

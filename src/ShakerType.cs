/// <summary>
/// Kind of shaker item.
/// </summary>
public enum ShakerType { Shower }

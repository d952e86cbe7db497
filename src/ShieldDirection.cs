/// <summary>
/// The side of an enemy on which a blocked hit shows its shield effect; None when the hit is not
/// blocked.
/// </summary>
public enum ShieldDirection { None, Bottom, Left, Right }

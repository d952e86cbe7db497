/// <summary>
/// The two phases of a frozen enemy: held in the ice, then shaking free for a second.
/// </summary>
public enum IceState { Iced, ShakingIce }

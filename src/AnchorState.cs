/// <summary>
/// How the mini-SATI state box lines up its message text.
/// </summary>
public enum AnchorState { Left, Center }

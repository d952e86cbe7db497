/// <summary>
/// When a cube won in a play opens: at once in the play, or second, after the result popup.
/// </summary>
public enum CubeOpenOrder { First, Second }

/// <summary>
/// A cut line of a stage: at StartTime the waves wait until the screen is clear.
/// </summary>
[System.Serializable]
public class WaveCutLine
{
	public float StartTime;
}

/// <summary>
/// What every wave of a level sheet has: its name, when it runs (from StartTime for LastTime seconds,
/// a spawn every MinIntervalTime to MaxIntervalTime seconds), how likely each spawn is, and the enemy level.
/// </summary>
[System.Serializable]
public class WaveBase
{
	public string WaveName = string.Empty;
	public int RandomSpawn;
	public float RateOfSpawn;
	public bool RandomStartTime;
	public float PreventOverlap;
	public float StartTime;
	public float LastTime;
	public float MinIntervalTime;
	public float MaxIntervalTime;
	public int Level;

	public WaveBase()
	{
	}

	public WaveBase(WaveBase wave)
	{
		WaveName = wave.WaveName;
		RandomSpawn = wave.RandomSpawn;
		RateOfSpawn = wave.RateOfSpawn;
		RandomStartTime = wave.RandomStartTime;
		PreventOverlap = wave.PreventOverlap;
		StartTime = wave.StartTime;
		LastTime = wave.LastTime;
		MinIntervalTime = wave.MinIntervalTime;
		MaxIntervalTime = wave.MaxIntervalTime;
		Level = wave.Level;
	}
}

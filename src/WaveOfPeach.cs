/// <summary>
/// Settings of peach waves: peaches that hide and appear in turn, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfPeach : WaveBase
{
	public float RateOfEasy;
	public float RateOfNormal;
	public float RateOfHard;
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public float RateOfPattern;
	public float RateOfSpecial;
	public float RateOfCrowd;
	public int Index;
	public float SpawnPos = -1f;
	public float SpawnDelay;
	public float StartDelay;
	public float HideTime;
	public float AppearTime;
	public PatternSortType SortType;

	public WaveOfPeach()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfPeach(WaveOfPeach wave) : base(wave)
	{
	}
}

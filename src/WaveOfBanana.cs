/// <summary>
/// Settings of banana waves, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfBanana : WaveBase
{
	public float RateOfEasy;
	public float RateOfNormal;
	public float RateOfHard;
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public int MinCount = 1;
	public int MaxCount = 1;
	public float SpawnPos = -1f;

	public WaveOfBanana()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfBanana(WaveOfBanana wave) : base(wave)
	{
	}
}

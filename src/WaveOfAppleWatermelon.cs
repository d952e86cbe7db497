/// <summary>
/// Settings of apple and watermelon waves (the field that holds it tells which), as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfAppleWatermelon : WaveBase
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
	public int enemyClass;

	public WaveOfAppleWatermelon()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfAppleWatermelon(WaveOfAppleWatermelon wave) : base(wave)
	{
	}
}

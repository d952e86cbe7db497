/// <summary>
/// Settings of ship waves, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfShip : WaveBase
{
	public float RateOfEasy;
	public float RateOfNormal;
	public float RateOfHard;
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public bool IsPattern;
	public int PatternIndex;
	public int SpawnPos;

	public WaveOfShip()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfShip(WaveOfShip wave) : base(wave)
	{
	}
}

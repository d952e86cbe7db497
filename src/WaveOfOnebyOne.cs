/// <summary>
/// Settings of waves of one enemy kind that come one by one in an area of the screen, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfOnebyOne : WaveBase
{
	public EnemiesType enemyType;
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public int MinCount = 1;
	public int MaxCount = 1;
	public float MinTime;
	public float MaxTime;
	public float SpawnPos = -1f;
	public float XMin;
	public float XMax;
	public float YMin;
	public float YMax;

	public WaveOfOnebyOne()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfOnebyOne(WaveOfOnebyOne wave) : base(wave)
	{
	}
}

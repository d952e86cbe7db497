/// <summary>
/// Settings of shaker item waves, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfShaker : WaveBase
{
	public float RateOfEasy;
	public float RateOfNormal;
	public float RateOfHard;
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public bool IsFree;
	public SpawnDirection direction;
	public ShakerType shakerType;
	public float MinHeight;
	public float MaxHeight;

	public WaveOfShaker()
	{
	}
}

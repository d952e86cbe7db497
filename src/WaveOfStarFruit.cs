/// <summary>
/// Settings of star fruit waves, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfStarFruit : WaveBase
{
	public float RateOfEasy;
	public float RateOfNormal;
	public float RateOfHard;
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public int Count;
	public int WaitingTime;

	public WaveOfStarFruit()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfStarFruit(WaveOfStarFruit wave) : base(wave)
	{
	}
}

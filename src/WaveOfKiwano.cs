/// <summary>
/// Settings of kiwano waves, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfKiwano : WaveBase
{
	public float RateOfEasy;
	public float RateOfNormal;
	public float RateOfHard;
	public SpawnType spawnType;
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;
	public bool IsPattern;
	public int Index;
	public int MinCount = 1;
	public int MaxCount = 1;
	public int WaitingTime;

	public WaveOfKiwano()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfKiwano(WaveOfKiwano wave) : base(wave)
	{
	}
}

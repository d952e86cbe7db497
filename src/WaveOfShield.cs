/// <summary>
/// Settings of enemy shield waves, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfShield : WaveBase
{
	public float spawnposX = 0.5f;
	public float spawnposY = 0.5f;

	public WaveOfShield()
	{
	}

	/// <summary>
	/// A copy of the wave; its lists are copies too.
	/// </summary>
	public WaveOfShield(WaveOfShield wave) : base(wave)
	{
	}
}

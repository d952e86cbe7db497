using System.Collections.Generic;

/// <summary>
/// Settings of a boss wave: which boss, and its schedule of spawns, as a level sheet stores them.
/// </summary>
[System.Serializable]
public class WaveOfBoss : WaveBase
{
	public EnemiesType enemyType;
	public List<WaveOfSpawnByBoss> spawns = new List<WaveOfSpawnByBoss>();

	public WaveOfBoss()
	{
	}

	/// <summary>
	/// A copy of the wave with copies of its spawns.
	/// </summary>
	public WaveOfBoss(WaveOfBoss wave) : base(wave)
	{
		spawns = wave.spawns.ConvertAll(spawn => new WaveOfSpawnByBoss(spawn));
	}
}

/// <summary>
/// One line of a sideways set: Count enemies of a kind that cross the screen from one side at one height.
/// </summary>
[System.Serializable]
public class WaveOfHorizontal
{
	public EnemiesType enemyType;
	public int Level;
	public int Count;
	public float DelayTime;
	public float IntervalTime;
	public SpawnDirection spawnDirection;
	public float MinHeightRate;
	public float MaxHeightRate;
}

using UnityEngine;

/// <summary>
/// Spawns rocks (they never count toward the wave's enemies).
/// </summary>
public class Spawner_Rock : MonoBehaviour
{
	public EnemiesBaseAI SpawnRock(Vector3 SpawnPos, int Level)
	{
		Enemies_Rock rock = (Enemies_Rock)Spawner_Enemies.instance.SpawnEnemy(EnemiesType.Rock, SpawnType.Normal, Level, SpawnPos, -1, false, false);
		rock.Init();
		return rock;
	}
}

using UnityEngine;

/// <summary>
/// Clock of a play. PlayTime runs while the game is in Play, scaled by TimeScale. SpawnerTime is the
/// clock that the wave schedule reads: it runs with PlayTime but Mng_Wave holds it at a wave cut line
/// until the enemies on screen are cleared. TimeRate scales the waits between spawns.
/// </summary>
public class Mng_Timer : MonoBehaviour
{
	public static float PlayTime;
	public static float SpawnerTime;
	public static float StartTime;
	public static float TimeScale = 1f;
	public static float TimeRate = 1f;
	public static bool HoldSpawner;
	static bool Running;

	public static void StartTimer()
	{
		PlayTime = 0f;
		SpawnerTime = 0f;
		HoldSpawner = false;
		StartTime = Time.time;
		Running = true;
	}

	void Awake()
	{
		Running = false;
		PlayTime = 0f;
		SpawnerTime = 0f;
	}

	void Update()
	{
		if (!Running || GameManager.gameState != GameState.Play)
			return;
		float delta = Time.deltaTime * TimeScale;
		PlayTime += delta;
		if (!HoldSpawner)
			SpawnerTime += delta;
	}
}

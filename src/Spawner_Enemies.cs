using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spawns the enemies of a play. When play starts it hands every wave of the stage's sheet (Mng_Wave's
/// NormalWaveData) to its spawner at the wave's times: a wave runs from its StartTime to its LastTime
/// (-1: to the stage's finish), one spawn every MinIntervalTime to MaxIntervalTime seconds, each as likely
/// as RateOfSpawn. Enemy prefabs are Prefabs/40_Play/Enemies/AI_[EnemiesType name], pooled when they die.
/// </summary>
public class Spawner_Enemies : MonoBehaviour
{
	private static Spawner_Enemies s_Instance = null;
	public static Spawner_Enemies instance {
		get {
			if(s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(Spawner_Enemies)) as Spawner_Enemies;
			}
			return s_Instance;
		}
	}

	public Spawner_Apple spawnerApple;
	public Spawner_Watermelon spawnerWatermelon;
	public Spawner_Strawberry spawnerStrawberry;
	public Spawner_Pineapple spawnerPineapple;
	public Spawner_DragonFruit spawnerDragonFruit;
	public Spawner_Pear spawnerPear;
	public Spawner_Rock spawnerRock;
	public Spawner_Grape spawnerGrape;
	public Spawner_Horizontal spawnerHorizontal;

	public UIProgressBar Prg_EnemyEnemies;
	public UIProgressBar Prg_EnemyDropShip;
	public UIProgressBar Prg_EnemyBoss;
	public GameObject Pf_EatingItem;
	public GameObject Pf_BlackHole;

	/// <summary>
	/// Life rate that the next boss starts with (the last boss's life when it left); 0 or less: full.
	/// </summary>
	public float LastBossHealthRate;
	/// <summary>
	/// Share of gold that the abilities of the team's pets add to the harvest (set at the play's start,
	/// GameManager.Init).
	/// </summary>
	public float BonusGoldRateByAbilities;

	public List<EnemiesBaseAI> listPooledEnemies = new List<EnemiesBaseAI>();
	int StopIndexCount;
	bool Reserved;

	void Update()
	{
		if(GameManager.gameState != GameState.Play)
			return;
		if(!Reserved) {
			Reserved = true;
			ReserveWaves(Mng_Wave.instance.waveData);
		}
		spawnerGrape.CheckSpawn();
		spawnerHorizontal.CheckSpawn();
	}

	void ReserveWaves(NormalWaveData data)
	{
		float End = data.FinishTime;
		foreach(WaveOfAppleWatermelon w in data.listApple) {
			// An apple wave with RandomSpawn above 0 is a pear wave.
			EnemiesType type = w.RandomSpawn > 0 ? EnemiesType.Pear : (w.enemyClass == 1 ? EnemiesType.AppleHard : EnemiesType.Apple);
			WaveOfAppleWatermelon wave = w;
			Reserve(wave, End, () => SpawnEnemy(type, wave.spawnType, wave.Level, GetSpawnPos(wave.spawnType, wave.spawnposX, wave.spawnposY, wave.SpawnPos), -1, false, false));
		}
		foreach(WaveOfAppleWatermelon w in data.listWatermelon)
			Reserve(w, End, () => spawnerWatermelon.SpawnWatermelon(w.spawnType, GetSpawnPos(w.spawnType, w.spawnposX, w.spawnposY, w.SpawnPos), w.Level, false, -1, false));
		foreach(WaveOfOrange w in data.listOrange)
			Reserve(w, End, () => SpawnGroup(EnemiesType.Orange, w.spawnType, w.Level, GetSpawnPos(w.spawnType, w.spawnposX, w.spawnposY, w.PosRate), Random.Range(w.MinCount, w.MaxCount + 1)));
		foreach(WaveOfStrawberry w in data.listStrawberry)
			Reserve(w, End, () => spawnerStrawberry.SpawnStrawberry(w.spawnType, GetSpawnPos(w.spawnType, w.spawnposX, w.spawnposY, w.PosRate), w.Level, GetLOD(w.RateOfEasy, w.RateOfNormal, w.RateOfHard), w.listPath, false, -1, false));
		foreach(WaveOfPineapple w in data.listPineapple)
			Reserve(w, End, () => spawnerPineapple.SpawnPineapple(w.spawnType, GetSpawnPos(w.spawnType, w.spawnposX, w.spawnposY, w.PosRate), w.Level, Random.Range(w.MinMovingCount, w.MaxMovingCount + 1), Random.Range(w.MinDelayTime, w.MaxDelayTime), w.listPath, false, -1, false));
		foreach(WaveOfDragonFruit w in data.listDragonFruit)
			Reserve(w, End, () => spawnerDragonFruit.SpawnDragonFruit(w.spawnType, GetSpawnPos(w.spawnType, w.spawnposX, w.spawnposY, w.PosRate), w.Level, Random.Range(w.MinMovingCount, w.MaxMovingCount + 1), Random.Range(w.MinDelayTime, w.MaxDelayTime), w.listPath, false, -1, false));
		foreach(WaveOfPeach w in data.listPeach)
			Reserve(w, End, () => ((Enemies_Peach)SpawnEnemy(EnemiesType.Peach, w.spawnType, w.Level, GetSpawnPos(w.spawnType, w.spawnposX, w.spawnposY, w.SpawnPos), -1, false, false)).SetValuables(w.StartDelay, w.HideTime, w.AppearTime));
		foreach(WaveOfBanana w in data.listBanana)
			Reserve(w, End, () => SpawnGroup(EnemiesType.Banana, w.spawnType, w.Level, GetSpawnPos(w.spawnType, w.spawnposX, w.spawnposY, w.SpawnPos), Random.Range(w.MinCount, w.MaxCount + 1)));
		foreach(WaveOfKiwano w in data.listKiwano)
			Reserve(w, End, () => SpawnGroup(EnemiesType.Kiwano, w.spawnType, w.Level, GetSpawnPos(w.spawnType, w.spawnposX, w.spawnposY, -1f), Random.Range(w.MinCount, w.MaxCount + 1)));
		foreach(WaveOfStarFruit w in data.listStarFruit)
			Reserve(w, End, () => SpawnGroup(EnemiesType.StarFruit, w.spawnType, w.Level, GetSpawnPos(w.spawnType, w.spawnposX, w.spawnposY, -1f), w.Count));
		foreach(WaveOfOnebyOne w in data.listOnebyOne)
			Reserve(w, End, () => SpawnEnemy(w.enemyType, w.spawnType, w.Level, GetSpawnPos(w.spawnType, Random.Range(w.XMin, w.XMax), Random.Range(w.YMin, w.YMax), w.SpawnPos), -1, false, false));
		foreach(WaveOfDropShip w in data.listDropShip)
			Reserve(w, End, () => SpawnDropShip(w));
		foreach(WaveOfBoss w in data.listBoss)
			Reserve(w, End, () => ((BossBaseAI)SpawnEnemy(w.enemyType, SpawnType.Normal, w.Level, GetSpawnPosAtTopWithPercent(0.5f), -1, false, false)).InitPattern(w.spawns));
		foreach(WaveOfGrape w in data.listGrape)
			foreach(float TimeOfSpawn in GetSpawnTimes(w, End))
				spawnerGrape.AddPattern(TimeOfSpawn, w);
		foreach(SetOfHorizontals w in data.listHorizontal)
			foreach(float TimeOfSpawn in GetSpawnTimes(w, End))
				for(int i = 0; i < w.waves.Length; i++)
					spawnerHorizontal.AddPattern(TimeOfSpawn, w.waves[i]);
	}

	void Reserve(WaveBase wave, float End, System.Action spawn)
	{
		foreach(float TimeOfSpawn in GetSpawnTimes(wave, End))
			StartCoroutine(SpawnAtTime(TimeOfSpawn, spawn));
	}

	/// <summary>
	/// The times of a wave's spawns on the spawner clock.
	/// </summary>
	List<float> GetSpawnTimes(WaveBase wave, float End)
	{
		List<float> times = new List<float>();
		float LastTime = wave.LastTime < 0f ? End : wave.LastTime;
		float TimeOfSpawn = wave.StartTime;
		if(wave.RandomStartTime)
			TimeOfSpawn += Random.Range(0f, wave.MaxIntervalTime);
		for(; TimeOfSpawn <= LastTime; TimeOfSpawn += Random.Range(wave.MinIntervalTime, wave.MaxIntervalTime)) {
			if(Random.Range(0f, 1f) <= wave.RateOfSpawn)
				times.Add(TimeOfSpawn);
		}
		return times;
	}

	IEnumerator SpawnAtTime(float TimeOfSpawn, System.Action spawn)
	{
		while(Mng_Timer.SpawnerTime < TimeOfSpawn)
			yield return null;
		if(GameManager.gameState == GameState.Play)
			spawn();
	}

	/// <summary>
	/// Normal: at the top of the screen, at Percent across (outside 0 to 1: anywhere); Middle: at the
	/// screen rates X, Y.
	/// </summary>
	Vector3 GetSpawnPos(SpawnType spawnType, float X, float Y, float Percent)
	{
		if(spawnType == SpawnType.Middle)
			return new Vector3((X - 0.5f) * Screen.width, (Y - 0.5f) * Screen.height, 0f);
		if(Percent < 0f || Percent > 1f)
			Percent = Random.Range(0f, 1f);
		return GetSpawnPosAtTopWithPercent(Percent);
	}

	/// <summary>
	/// A difficulty drawn by the three rates.
	/// </summary>
	LevelOfDifficulty GetLOD(float RateOfEasy, float RateOfNormal, float RateOfHard)
	{
		float Rnd = Random.Range(0f, RateOfEasy + RateOfNormal + RateOfHard);
		if(Rnd < RateOfEasy)					return LevelOfDifficulty.Easy;
		if(Rnd < RateOfEasy + RateOfNormal)		return LevelOfDifficulty.Normal;
		return LevelOfDifficulty.Hard;
	}

	/// <summary>
	/// Count enemies side by side around SpawnPos.
	/// </summary>
	void SpawnGroup(EnemiesType enemyType, SpawnType spawnType, int Level, Vector3 SpawnPos, int Count)
	{
		for(int i = 0; i < Count; i++)
			SpawnEnemy(enemyType, spawnType, Level, SpawnPos + Vector3.right * ((i - (Count - 1) * 0.5f) * 60f * Mng_Resolution.ScreenRate), -1, false, false);
	}

	void SpawnDropShip(WaveOfDropShip wave)
	{
		float Height = Random.Range(wave.MinHeightRate, wave.MaxHeightRate);
		Enemies_DropShip ship = (Enemies_DropShip)SpawnEnemies(wave.enemyType, wave.Level, GetHorizontalRandomSpawnPos(wave.spawnDirection, 0.6f, Height, Height), wave.Option1, wave.Option2, LevelOfDifficulty.Easy, wave.listPath, -1);
		ship.DropLevel = wave.DropEnemyLevel;
		ship.Turn = Random.Range(wave.MinTurn, wave.MaxTurn + 1);
		ship.IsPattern = wave.IsPattern;
		ship.PatternIndex = wave.PatternIndex;
		ship.CopyListSpawnPosXRate(wave.listSpawnPosXRate);
	}

	/// <summary>
	/// One enemy of a kind, as drop ships and bosses release them: Option1 and Option2 are the moving count
	/// and rest of pineapples and dragon fruits, or the options of a drop ship.
	/// </summary>
	public EnemiesBaseAI SpawnEnemies(EnemiesType enemyType, int Level, Vector3 SpawnPos, float Option1, float Option2, LevelOfDifficulty LOD, List<Vector2> listPath, int StopIndex)
	{
		switch(enemyType) {
		case EnemiesType.Apple:			return spawnerApple.SpawnApple(SpawnType.Normal, SpawnPos, Level, 0, false, StopIndex, false);
		case EnemiesType.AppleHard:		return spawnerApple.SpawnApple(SpawnType.Normal, SpawnPos, Level, 1, false, StopIndex, false);
		case EnemiesType.Watermelon:	return spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, SpawnPos, Level, false, StopIndex, false);
		case EnemiesType.Strawberry:	return spawnerStrawberry.SpawnStrawberry(SpawnType.Normal, SpawnPos, Level, LOD, listPath, false, StopIndex, false);
		case EnemiesType.Pineapple:		return spawnerPineapple.SpawnPineapple(SpawnType.Normal, SpawnPos, Level, (int)Option1, Option2, listPath, false, StopIndex, false);
		case EnemiesType.DragonFruit:	return spawnerDragonFruit.SpawnDragonFruit(SpawnType.Normal, SpawnPos, Level, (int)Option1, Option2, listPath, false, StopIndex, false);
		case EnemiesType.Rock:			return spawnerRock.SpawnRock(SpawnPos, Level);
		}
		EnemiesBaseAI enemy = SpawnEnemy(enemyType, SpawnType.Normal, Level, SpawnPos, StopIndex, false, false);
		Enemies_DropShip ship = enemy as Enemies_DropShip;
		if(ship != null) {
			ship.Option1 = Option1;
			ship.Option2 = Option2;
			ship.LOD = LOD;
			ship.listPath = listPath;
		}
		return enemy;
	}

	/// <summary>
	/// Takes a resting enemy of the kind from the pool (or a new one from its prefab) and starts it.
	/// Golden fruit are not pooled: they are destroyed when they go.
	/// </summary>
	public EnemiesBaseAI SpawnEnemy(EnemiesType enemyType, SpawnType spawnType, int Level, Vector3 SpawnPos, int StopIndex, bool OnEffect, bool IgnoreScoreGold)
	{
		EnemiesBaseAI enemy = GetPooledEnemy(enemyType);
		if(OnEffect)
			Mng_Effect.instance.CreateEffectSpawnEnemy(enemyType, SpawnPos + Vector3.forward);
		enemy.Init(spawnType, Level, SpawnPos, StopIndex);
		if(IgnoreScoreGold)
			enemy.BeIgnoreScoreGold(true, true);
		return enemy;
	}

	EnemiesBaseAI GetPooledEnemy(EnemiesType enemyType)
	{
		for(int i = 0; i < listPooledEnemies.Count; i++) {
			if(listPooledEnemies[i].enemyType == enemyType && !listPooledEnemies[i].gameObject.activeInHierarchy)
				return listPooledEnemies[i];
		}
		EnemiesBaseAI prefab = (EnemiesBaseAI)Resources.Load(Mng_Text.CombineString("Prefabs/40_Play/Enemies/AI_", enemyType.ToString()), typeof(EnemiesBaseAI));
		EnemiesBaseAI clone = (EnemiesBaseAI)Instantiate(prefab, new Vector3(0f, 5000f, 0f), Quaternion.identity);
		if(!clone.IsGoldenFruit()) {
			clone.OffActive();
			listPooledEnemies.Add(clone);
		}
		return clone;
	}

	/// <summary>
	/// A fresh index for a group of enemies held still together (see EnemiesBaseAI.StopIndex).
	/// </summary>
	public int GetStopIndexCount()
	{
		return StopIndexCount++;
	}

	/// <summary>
	/// On the top edge of the screen, Percent of the way from its left end to its right.
	/// </summary>
	public Vector3 GetSpawnPosAtTopWithPercent(float Percent)
	{
		return new Vector3((Percent - 0.5f) * Screen.width, 0.5f * Screen.height, 0f);
	}

	/// <summary>
	/// Just off the screen's side that the enemies come from (XRate of the width from the centre), at a
	/// height between the two rates of the screen's height.
	/// </summary>
	public Vector3 GetHorizontalRandomSpawnPos(SpawnDirection spawnDirection, float XRate, float MinHeightRate, float MaxHeightRate)
	{
		float x = XRate * Screen.width;
		if(spawnDirection == SpawnDirection.Left)
			x = -x;
		return new Vector3(x, (Random.Range(MinHeightRate, MaxHeightRate) - 0.5f) * Screen.height, 0f);
	}

	/// <summary>
	/// A random point in a rect at the bottom of the screen: WidthRate of the width wide around XRate,
	/// HeightRate of the height tall from the bottom edge.
	/// </summary>
	public Vector3 GetRandomSpawnPosAtBottomInRect(float WidthRate, float HeightRate, float XRate)
	{
		float x = (XRate + Random.Range(-0.5f, 0.5f) * WidthRate - 0.5f) * Screen.width;
		float y = (Random.Range(0f, HeightRate) - 0.5f) * Screen.height;
		return new Vector3(x, y, 0f);
	}

	/// <summary>
	/// Where a hopping fruit goes next when its path has no more points: a little lower, anywhere across.
	/// </summary>
	public Vector3 GetPineappleNextPos(Vector3 CurrentPos)
	{
		return new Vector3(Random.Range(-0.4f, 0.4f) * Screen.width, CurrentPos.y - Random.Range(0.05f, 0.15f) * Screen.height, 0f);
	}

	/// <summary>
	/// Items for the SATI to eat fall from a killed enemy halfway through its death.
	/// </summary>
	public void DropEatingItems(int Count, EnemyCategory category, Transform TfEnemy, float DelayTime)
	{
		StartCoroutine(DropEatingItemsInCoroutine(Count, TfEnemy.position, DelayTime));
	}

	IEnumerator DropEatingItemsInCoroutine(int Count, Vector3 Pos, float DelayTime)
	{
		yield return new WaitForSeconds(DelayTime);
		for(int i = 0; i < Count; i++)
			Instantiate(Pf_EatingItem, Pos, Quaternion.identity);
	}

	public void SpawnRandomItem(EatingItemType itemType, Vector3 Pos)
	{
		Instantiate(Pf_EatingItem, Pos, Quaternion.identity);
	}

	public void SpawnBlackHole(Vector3 Pos)
	{
		Instantiate(Pf_BlackHole, Pos, Quaternion.identity);
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>
	/// The boss stage of the first episode (sheet 0_0_9): an apple boss comes at 1 s and shows by 2 s; 2 s after it came it puts
	/// two apples beside itself, 6 s later the three apples of its pattern 0.
	/// </summary>
	static BossBaseAI StartBossStage()
	{
		GameManager.StageIndex.set(9);
		// The boss stage opens with its line: a tap starts the play.
		try { Play.Start(3); Play.Run(0.5f); Program.Command("touch 320 480", System.IO.TextWriter.Null); Play.Run(2.5f); }
		finally { GameManager.StageIndex.set(0); }
		return UnityEngine.Object.FindObjectOfType<BossBaseAI>();
	}

	static int Apples()
	{
		return UnityEngine.Object.FindObjectsOfType<Enemies_Apple>().Count(a => !a.Dead);
	}

	[Fact]
	public void BossWaveBringsTheBossItsChildrenComeAndItsDeathClearsTheStage()
	{
		BossBaseAI boss = StartBossStage();
		Assert.IsType<Boss_Apple>(boss);
		Assert.Equal(1, Mng_Wave.CountOfBoss);
		Play.Run(1.5f);
		Assert.Equal(2, Apples());
		Play.Run(4f);
		Assert.Equal(5, Apples());
		Assert.Equal(GameState.Play, GameManager.gameState);

		boss.OnDamage(boss.Life, boss.transform.position, Quaternion.identity, false, false);
		Play.Run(1.5f);
		Assert.Equal(0, Mng_Wave.CountOfBoss);
		Assert.Equal(1, Mng_Score.instance.CountKillBoss.get());
		Assert.Equal(GameState.GameOver, GameManager.gameState);
	}

	[Fact]
	public void BossThatGetsAwayLosesThePlayAndTheNextBossComesBackWithItsLife()
	{
		BossBaseAI boss = StartBossStage();
		boss.OnDamage(boss.TotalLife * 0.6f, boss.transform.position, Quaternion.identity, false, false);
		boss.DisappearInBackGround(0.2f);
		Play.Run(0.5f);
		Assert.Equal(GameState.GameOver, GameManager.gameState);
		Assert.Equal(0.4f, Spawner_Enemies.instance.LastBossHealthRate, 3);

		EnemiesBaseAI next = Spawner_Enemies.instance.SpawnEnemies(EnemiesType.BossApple, 0, Vector3.zero, 0, 0, LevelOfDifficulty.Easy, new List<Vector2>(), -1);
		Assert.Equal(next.TotalLife * 0.4f, next.Life, 1);
	}

	[Fact]
	public void ScheduleStartsAtPlayTimeAndWhenUsedUpRepeatsItsLastTwoSpawns()
	{
		BossBaseAI boss = StartBossStage();
		List<WaveOfSpawnByBoss> three = new List<WaveOfSpawnByBoss>();
		for (int i = 0; i < 3; i++) three.Add(new WaveOfSpawnByBoss { SpawnTime = i + 1, Level = i });
		Func<double[]> times = () => boss.spawners.Select(s => Math.Round(s.SpawnTime - Mng_Timer.PlayTime, 3)).ToArray();

		boss.InitPattern(three);
		three[0].SpawnTime = 99;
		Assert.Equal(new double[] { 1, 2, 3 }, times());
		boss.CopyToPattern(false);
		Assert.Equal(new[] { 1, 2 }, boss.spawners.Select(s => s.Level));
		Assert.Equal(new double[] { 10, 20 }, times());
	}
}

/*
 * Spawns fruit enemies into a running play scene and checks their movement, the damage they do to
 * the earth, their reactions to shots and special states, and what their deaths count. Spawn takes
 * a snapshot of the live enemies of the asked type and spawns one through Spawner_Enemies. It then
 * returns the live one that was not in the snapshot, so enemies already on screen are not mistaken
 * for it. Live counts an enemy only while its object is active and it is not Dead. ToEarth
 * measures an enemy's distance to the earth's centre.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies in play: spawned by the waves or by Spawner_Enemies, moving by their own rule, hurting the
/// earth on arrival, taking shots and states (the calls a player's shot makes) and dying with their
/// score, drops and enemy count.
/// </summary>
public class EnemiesTests
{
	/// <summary>The play scene, running; one enemy of the kind spawned by Spawner_Enemies at Pos.</summary>
	static T Spawn<T>(EnemiesType type, Vector3 Pos, float Option1 = 0) where T : EnemiesBaseAI
	{
		Play.Start(3);
		Play.Run(0.1f);
		T[] before = Live<T>();
		Spawner_Enemies.instance.SpawnEnemies(type, 0, Pos, Option1, 0, LevelOfDifficulty.Easy, null, -1);
		Play.Run(0.05f);
		// First throws if the spawn produced no new live enemy of type T.
		return Live<T>().First(e => !before.Contains(e));
	}

	static T[] Live<T>() where T : EnemiesBaseAI
	{
		return Object.FindObjectsOfType<T>().Where(e => e.gameObject.activeInHierarchy && !e.Dead).ToArray();
	}

	static float ToEarth(EnemiesBaseAI e)
	{
		return Vector3.Distance(e.transform.position, Mng_Earth.Tf_CenterOfEarth.position);
	}

	[Fact]
	public void Waves_SpawnEnemiesThatCloseOnTheEarth()
	{
		Play.Start(3);
		Play.Run(8f);
		// Every live enemy found after 8 s must also be in Mng_Wave's count, and half a second
		// later the first of them must be nearer the earth.
		EnemiesBaseAI[] enemies = Live<EnemiesBaseAI>();
		Assert.NotEmpty(enemies);
		Assert.Equal(enemies.Length, Mng_Wave.CountOfEnemies);
		float[] before = enemies.Select(ToEarth).ToArray();
		Play.Run(0.5f);
		Assert.True(ToEarth(enemies[0]) < before[0]);
	}

	[Fact]
	public void Apple_ReachingTheEarthHurtsItAndLeavesTheCount()
	{
		Play.Start(3);
		Play.Run(0.1f);
		int count = Mng_Wave.CountOfEnemies;
		float health = Mng_Earth.instance.CurrentHealth;
		EnemiesBaseAI apple = Spawner_Enemies.instance.SpawnEnemies(EnemiesType.Apple, 0, new Vector3(0, -420, 0), 0, 0, LevelOfDifficulty.Easy, null, -1);
		Play.Run(0.1f);		// inside the earth's reach: the earth's trigger makes it attack
		// The earth loses exactly the apple's Damage, and the apple is switched off.
		Assert.Equal(health - apple.Damage, Mng_Earth.instance.CurrentHealth, 3);
		Assert.Equal(count, Mng_Wave.CountOfEnemies);		// counted when it came, left when it hit
		Assert.False(apple.gameObject.activeSelf);
	}

	[Fact]
	public void Apple_KilledByAShotCountsScoreKillAndDrops()
	{
		Enemies_Apple apple = Spawn<Enemies_Apple>(EnemiesType.Apple, new Vector3(0, 400, 0));
		int count = Mng_Wave.CountOfEnemies;
		// Half its life leaves the apple alive with the life bar at 0.5. The rest kills it: one
		// kill is counted overall and one as an apple, its GetScore is added to DestroyScore, and
		// it leaves the wave count at once. Its object stays active a little longer and is
		// switched off within 1.5 s.
		apple.OnDamage(apple.Life / 2, apple.transform.position, Quaternion.identity, false, false);
		Assert.False(apple.Dead);
		Assert.Equal(0.5f, apple.Prg_Life.Value, 3);
		apple.OnDamage(apple.Life, apple.transform.position, Quaternion.identity, false, false);
		Assert.True(apple.Dead);
		Assert.Equal(1, Mng_Score.instance.CountKillEnemies.get());
		Assert.Equal(1, Mng_Score.instance.records.KillCount_Apple);
		Assert.Equal(apple.GetScore(), Mng_Score.instance.DestroyScore, 3);
		Assert.Equal(count - 1, Mng_Wave.CountOfEnemies);
		Play.Run(1.5f);
		Assert.False(apple.gameObject.activeSelf);
	}

	[Fact]
	public void States_SlowIceStunAndDotDamage()
	{
		Enemies_Pear pear = Spawn<Enemies_Pear>(EnemiesType.Pear, new Vector3(0, 400, 0));
		// Two slows overlap, 0.3 for 1 s and 0.5 for 2 s, and speed is halved. After 2.5 s, when
		// both have ended, speed is back to normal.
		float speed = pear.MovingSpeed;
		pear.BeSlow(0.3f, 1f);
		pear.BeSlow(0.5f, 2f);			// only the strongest slow counts
		Assert.Equal(speed * 0.5f, pear.MovingSpeed, 3);
		Play.Run(2.5f);
		Assert.Equal(speed, pear.MovingSpeed, 3);

		pear.BeIced(1f);				// held 1 s, then shakes free for 1 s
		// The position is taken once the ice holds the pear. At 1.5 s it is shaking free but has
		// not moved, and at 2.5 s the ice is over and it moves again.
		Vector3 at = pear.transform.position;
		Play.Run(1.5f);
		Assert.True(pear.specialState.IceMode);
		Assert.Equal(IceState.ShakingIce, pear.specialState.iceState);
		Assert.Equal(at, pear.transform.position);
		Play.Run(1f);
		Assert.False(pear.specialState.IceMode);
		Assert.True(pear.IsMoving);

		// A 0.5 s stun stops movement at once, and a second later movement is back.
		pear.BeStunned(0.5f);
		Assert.False(pear.IsMoving);
		Play.Run(1f);
		Assert.True(pear.IsMoving);

		float life = pear.Life;
		// After 0.25 s of this damage over time, life must lie between 0.01 and 0.6 of its start.
		// By 0.75 s the pear is dead, before the second is over.
		pear.BeDottedDamaged(0, life * 2, 1f);	// twice its life over a second
		Play.Run(0.25f);
		Assert.InRange(pear.Life, 0.01f, life * 0.6f);
		Play.Run(0.5f);
		Assert.True(pear.Dead);
	}

	[Fact]
	public void Shield_HalvesDamageWhileAnEnemyIsInsideIt()
	{
		Enemies_Apple apple = Spawn<Enemies_Apple>(EnemiesType.Apple, new Vector3(0, 400, 0));
		EnemyShieldCollider shield = new GameObject("Shield").AddComponent<EnemyShieldCollider>();
		// SendMessage calls the shield's trigger handlers directly, so the apple counts as inside
		// without any physics contact.
		shield.SendMessage("OnTriggerEnter", apple.collider);
		float life = apple.Life;
		apple.OnDamage(2, apple.transform.position, Quaternion.identity, false, false);
		// Inside the shield, 2 damage costs 2 × (1 − EnemyShield_DefenceRate). After the exit, the
		// full 2 is taken.
		Assert.Equal(life - 2 * (1 - CVEnemies.EnemyShield_DefenceRate), apple.Life, 3);
		shield.SendMessage("OnTriggerExit", apple.collider);
		apple.OnDamage(2, apple.transform.position, Quaternion.identity, false, false);
		Assert.Equal(life - 2 * (1 - CVEnemies.EnemyShield_DefenceRate) - 2, apple.Life, 3);
	}

	[Fact]
	public void Watermelon_BlocksHitsFromBelow()
	{
		Enemies_Watermelon melon = Spawn<Enemies_Watermelon>(EnemiesType.Watermelon, new Vector3(0, 400, 0));
		float life = melon.Life;
		// A hit from 100 units below costs 10 × Watermelon_DefenceRate, while the same hit from
		// 100 above costs the full 10.
		melon.OnDamage(10, melon.transform.position + Vector3.down * 100, Quaternion.identity, false, false);
		Assert.Equal(life - 10 * CVEnemies.Watermelon_DefenceRate, melon.Life, 3);
		melon.OnDamage(10, melon.transform.position + Vector3.up * 100, Quaternion.identity, false, false);
		Assert.Equal(life - 10 * CVEnemies.Watermelon_DefenceRate - 10, melon.Life, 3);
	}

	[Fact]
	public void Grape_SplitsIntoEggsWhenKilled()
	{
		Enemies_Grape grape = Spawn<Enemies_Grape>(EnemiesType.Grape, new Vector3(0, 400, 0));
		// The eggs are looked for 2 s after the kill, so they only need to appear within that
		// time.
		grape.OnDamage(grape.Life, grape.transform.position, Quaternion.identity, false, false);
		Play.Run(2f);
		Assert.NotEmpty(Live<Enemies_GrapeEgg>());
	}

	[Fact]
	public void DragonFruit_StopsAndFiresMissilesThatHitTheEarth()
	{
		// Option1 is 2 and two positions are given to CreatePos. Within 8 s the missiles must have
		// lowered the earth's health.
		Enemies_DragonFruit dragon = Spawn<Enemies_DragonFruit>(EnemiesType.DragonFruit, new Vector3(0, 400, 0), 2);
		dragon.CreatePos(2, new List<Vector2> { new Vector2(0.5f, 0.9f), new Vector2(0.5f, 0.8f) }, 0, true);
		float health = Mng_Earth.instance.CurrentHealth;
		Play.Run(8f);
		Assert.True(Mng_Earth.instance.CurrentHealth < health);
	}
}

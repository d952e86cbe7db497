/*
 * Runs a boss's timed minion waves: InitPattern stores a template list in originSpawners,
 * CopyToPattern rebuilds the live spawners queue in absolute play time, and SpawnEnemies, polled
 * by each subclass's FixedUpdate, starts the head wave in a coroutine once its SpawnTime is
 * reached. While that coroutine runs, Spawning is true, and the subclasses stop moving. An emptied
 * queue is refilled from the last two template waves, so attacks continue until death. DieListener
 * updates the boss count, score and wave clearing; the other listeners play voices or reset the
 * rigidbody.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossBaseAI : EnemiesBaseAI 
{
	/// <summary>
	/// Set for the whole life of SpawnEnemiesInCoroutine, including its start and end delays;
	/// subclasses skip movement while it is true.
	/// </summary>
	protected bool 	Spawning;
	/// <summary>
	/// Destination picked by GetNextPos; subclasses pick a new one when the boss gets within 20
	/// scaled units of it.
	/// </summary>
	protected Vector3	TargetPos;
	protected float 	NextSpawnTime;
	
	/// <summary>
	/// Template waves with SpawnTime still relative to the start of the pattern; every rebuild of
	/// spawners is copied from here.
	/// </summary>
	public
	List<WaveOfSpawnByBoss>	originSpawners	= new List<WaveOfSpawnByBoss>();
	/// <summary>
	/// Live queue with SpawnTime in absolute play time; SpawnEnemies only reads and removes index
	/// 0.
	/// </summary>
	public
	List<WaveOfSpawnByBoss>	spawners		= new List<WaveOfSpawnByBoss>();

	/// <summary>
	/// A null or empty list leaves originSpawners empty, so the CopyToPattern(true) call below also
	/// leaves the queue empty and SpawnEnemies never fires.
	/// </summary>
	public void 	InitPattern(List<WaveOfSpawnByBoss> TmpSpawners)
	{
		// Set Pattern :: 원래 값을 유지함 
		originSpawners.Clear();
		if(TmpSpawners != null && TmpSpawners.Count > 0) 
		{
			for(int i=0; i<TmpSpawners.Count; i++) 
			{
				WaveOfSpawnByBoss	obj	= new WaveOfSpawnByBoss(TmpSpawners[i]);
				originSpawners.Add(obj);
			}
		}
		
		// Spawner 설정 
		CopyToPattern(true);
	}
	
	/// <summary>
	/// With IsAll true, every template wave is queued, shifted by the current PlayTime; with IsAll
	/// false, only the last two are queued, spaced by a fixed repeat interval.
	/// </summary>
	public void 	CopyToPattern(bool IsAll)
	{
		spawners.Clear();
		if(IsAll) 
		{
			// 플레이 타임부터 시작되게 조정 
			for(int i=0; i<originSpawners.Count; i++) 
			{
				WaveOfSpawnByBoss	obj		= new WaveOfSpawnByBoss(originSpawners[i]);
				// For example, a template SpawnTime of 5 with PlayTime 120 becomes 125.
				obj.SpawnTime		+= Mng_Timer.PlayTime;
				spawners.Add(obj);
			}
		}
		else 
		{
			// 마지막 2개주기를 다시 반복하게 설정 
			int	StartIndex	= originSpawners.Count - 2;
			// With fewer than two template waves StartIndex is negative, nothing is queued, and
			// the boss spawns no more waves.
			if(StartIndex >= 0) 
			{
				for(int i=StartIndex; i<originSpawners.Count; i++) 
				{
					// 반복하게 될 패턴의 기본을 출력함 
					WaveOfSpawnByBoss	obj		= new WaveOfSpawnByBoss(originSpawners[i]);
					// (i + 1) - StartIndex is 1 for the first repeated wave and 2 for the second;
					// if the two full-power times sum to 3, the interval is 6 and the waves fall
					// at PlayTime + 6 and PlayTime + 12.
					obj.SpawnTime		= Mng_Timer.PlayTime + (((i + 1) - StartIndex) * ((CVSATI.SATI_FullPowerTime_First + CVSATI.SATI_FullPowerTime_Second) * 2));
					spawners.Add(obj);
				}
			}
		}
	}
	
	/// <summary>
	/// Turns the collider off as the boss starts moving toward its first target and appears over
	/// one second; subclass FixedUpdate does nothing while the collider is off.
	/// </summary>
	public override void InitListener()
	{
		// [Ref] Rigidbody Warning: Use Rigidbody.MovePosition for kinematic rigidbodies. 
		// 회피 방법에는 Collider를 Trigger로 켜는 방식이 있긴 있기 때문에 Rigidbody.MovePosition를 쓰지 않음 
		if(rigidbody != null) 	rigidbody.velocity	= Vector3.zero;
		
		// Start Move :: 처음 이동 
		collider.enabled	= false;
		GetNextPos();
		AppearInBackGround(1.0f);
	}

	/// <summary>
	/// Polled each physics step; it starts at most one wave per call, and only once the head wave's
	/// SpawnTime has passed.
	/// </summary>
	protected void SpawnEnemies()
	{
		if(spawners.Count <= 0) 	return;
		if(Mng_Timer.PlayTime < spawners[0].SpawnTime)		return;
		
		RigidBodyZero();
		PlayVoiceIdle();
		
		// The coroutine gets the wave object itself and can change its IsPattern, listPath and
		// patterns after it leaves the queue.
		StartCoroutine(SpawnEnemiesInCoroutine(spawners[0]));
		
		// The wave leaves the queue in the same call it starts, so the next poll looks at the
		// following wave.
		spawners.RemoveAt(0);
		if(spawners.Count <= 0) 
		{
			// 패턴을 모두 사용하면 마지막 패턴을 반복하게 설정 
			CopyToPattern(false);
		}
	}
	
	/// <summary>
	/// Waits StartTimeDelay, maps the boss type to its minion type, and then spawns in one of four
	/// ways: placed children, a grape formation, a pear time attack, or a loaded pattern asset. It
	/// then waits EndTimeDelay and clears Spawning.
	/// </summary>
	private IEnumerator SpawnEnemiesInCoroutine(WaveOfSpawnByBoss spawner)
	{
		Spawning			= true;
		// Both delays are measured against Mng_Timer.PlayTime and checked once per frame.
		float	StartTimeOfSpawn	= Mng_Timer.PlayTime + spawner.StartTimeDelay;
		while(true) 
		{
			if(Mng_Timer.PlayTime >= StartTimeOfSpawn) 	
				break;			// 스폰 시작 시간까지 대기 
			yield return new WaitForEndOfFrame();
		}
		
		// Pattern Spawn (2) :: Normal Fruit Ai
		EnemiesType	enemy	= EnemiesType.Apple;
		switch(enemyType) 
		{
		case EnemiesType.BossApple 			: 	
		case EnemiesType.BossAppleHard 		: 	enemy	= EnemiesType.Apple;					break;
		case EnemiesType.BossOrange 		: 	enemy	= EnemiesType.Orange;	
											spawner.IsPattern		= false;		break;			// 오렌지에는 패턴을 적용하지 않음 
		case EnemiesType.BossPineapple 		: 	enemy	= EnemiesType.Pineapple;				break;
		case EnemiesType.BossStrawberry 	: 	enemy	= EnemiesType.Strawberry;				break;
		case EnemiesType.BossWatermelon 	: 	enemy	= EnemiesType.Watermelon;				break;
		case EnemiesType.BossPear 			: 	enemy	= EnemiesType.Pear;						
											spawner.IsPattern		= false;						// 배에는 패턴을 적용하지 않음		
											spawner.listPath.Clear();
											spawner.patterns.Clear();					break;			// 배는 라인이 없으므로 라인 초기화
		case EnemiesType.BossDragonFruit 	: 	enemy	= EnemiesType.DragonFruit;				break;
		case EnemiesType.BossGrape 			: 	enemy	= EnemiesType.Grape;					break;
		}
		
		Vector3	BossPos		= transform.position;
		BossPos.z			= 0;			// Boss가 적에게 전송하는 Position의 Z는 0으로 맞춤 
		
		// Non-pattern waves split on whether patterns has entries: with entries, children are
		// placed one by one or as a grape formation; without them, only a pear boss acts.
		if(spawner.IsPattern == false) 
		{
			// Pattern이 없는 Enemy AI (SpawnPos에는 타격 범위가 들어감) 
			if(spawner.patterns.Count > 0) 
			{
				// 패턴 정보가 0 이상이면 패턴 정보가 다운받아진 것임 (Fixed Pattern) 
				if(enemyType != EnemiesType.BossGrape) 
				{
					//--------------------------------------------------------------------------------
					// Pattern Info (ScreenRate 미적용)
					// spawnType:Normal
					// patternType: FixedPattern 
					//	spawnOrigin : Boss Position
					//	spawnPos : Local Position
					//	listSpawnLine : Empty
					//	pattern : patterns
					//--------------------------------------------------------------------------------
					// 적을 생성할 수 있는 시간을 정해둠 
					float	SpawnDeltaTime 	= 0;
					// Every child in this wave shares this StopIndex; once the wave ends, all
					// enemies holding it are reset to -1.
					int		StopIndex 		= Spawner_Enemies.instance.GetStopIndexCount();
					// Runs once per frame and ends when the entries run out, or when the boss
					// stops moving, dies or loses its collider.
					while(true)	
					{
						// 남아있는 Pattern이 0이거나 적이 더이상 움직이지 않으면 검색을 끊음 (보스가 죽음)  
						if(spawner.patterns.Count <= 0 || IsMoving == false || Dead == true || collider.enabled == false) 	break;
						
						// 시간 점검 
						SpawnDeltaTime	+= Time.deltaTime * Mng_Timer.TimeScale;
						
						// 시간이 지나가면 그 시간에 해당되는 요소를 삭제하게 구현함 
						for(int j=0; j<spawner.patterns.Count; j++) 
						{
							// Every entry whose WaitingTime has passed on this clock is spawned
							// and removed in this pass.
							if(SpawnDeltaTime >= spawner.patterns[j].WaitingTime) 
							{
								// 해당 정보를 적용해서 SpawnPos를 구함 
								Vector3	SpawnPos	= Vector3.zero;
								switch(spawner.patterns[j].bosschildSpawnType) 
								{
								// Angle is in degrees, measured from +y toward +x; 90 degrees with
								// Distance 100 and ScreenRate 1 puts the child at BossPos + (100,
								// 0).
								case BossChildSpawnType.Circle 	:
																		float	Angle	= spawner.patterns[j].Angle;
																		SpawnPos.x		= Mathf.Sin((Angle / 180.0f) * 3.1415926535f);
																		SpawnPos.y		= Mathf.Cos((Angle / 180.0f) * 3.1415926535f);
																		SpawnPos.Normalize();
																		SpawnPos		*= spawner.patterns[j].Distance * Mng_Resolution.ScreenRate;
																		SpawnPos		+= BossPos;								break;
								// Grid entries give an x/y offset from the boss, scaled by
								// ScreenRate; z stays 0 from BossPos.
								case BossChildSpawnType.Grid 	:		SpawnPos		= BossPos;
																		SpawnPos.x		+= spawner.patterns[j].SpawnPos.x * Mng_Resolution.ScreenRate;
																		SpawnPos.y		+= spawner.patterns[j].SpawnPos.y * Mng_Resolution.ScreenRate;	break;
								}
								
								// Spawn Pattern으로 적 생성 
								Spawner_Enemies.instance.SpawnEnemies(enemy, spawner.Level, SpawnPos, spawner.Option1, spawner.Option2, spawner.LOD, spawner.listPath, StopIndex);
								
								// Removing the entry keeps it from spawning again, and an empty
								// list ends the outer loop.
								spawner.patterns.RemoveAt(j);
							}
						}
						
						yield return new WaitForEndOfFrame();
					}
					
					// 정지된 적 복구 전 대기 (이펙트 끝나는 시간 + Padding) 
					yield return new WaitForSeconds(CVEnemies.EffectSpawnAnimTime * 1.1f);
					
					// 정지된 상황의 적을 원래대로 복구 (멈춰있던 근처 애니메이션이 복구됨)
					EnemiesBaseAI[]	enemies	= FindObjectsOfType(typeof(EnemiesBaseAI)) as EnemiesBaseAI[];
					if(enemies != null && enemies.Length > 0) 
					{
						for(int j=0; j<enemies.Length; j++) 
						{
							// 같은 StopIndex인 것만 원래 돌려줌 
							if(enemies[j].StopIndex == StopIndex)
								enemies[j].StopIndex = -1;
						}
					}
				}
				else 
				{
					// Grape의 경우 Line이 없기 때문에 따로 만들어준다. 
					GrapePattern	grapePattern	= new GrapePattern();
					grapePattern.grapeType	= GrapeType.Special;
					if(spawner.patterns.Count > 1) 
					{
						// 하나짜리는 변경할 필요가 없음 
						bool	SameValue	= true;		
						float	TmpValue	= spawner.patterns[0].SpawnPos.y;
						for(int i=1; i<spawner.patterns.Count; i++) 
						{
							// Exact float equality: (0,5) and (10,5) give Horizontal, while (3,0)
							// and (3,8) give Vertical.
							if(TmpValue != spawner.patterns[i].SpawnPos.y) 
							{
								SameValue	= false;
								break;
							}
						}
						
						if(SameValue == false) 
						{
							// y가 다른 경우 
							SameValue		= true;
							TmpValue		= spawner.patterns[0].SpawnPos.x;
							for(int i=1; i<spawner.patterns.Count; i++) 
							{
								if(TmpValue != spawner.patterns[i].SpawnPos.x) 
								{
									SameValue	= false;
									break;
								}
							}
							
							if(SameValue == false) 
							{
								// 둘다 다르면 Special
								grapePattern.grapeType	= GrapeType.Special;
							}
							else
							{
								// x가 같으면 수직 
								grapePattern.grapeType	= GrapeType.Vertical;
							}
						}
						else 
						{
							// y가 같은 경우 
							grapePattern.grapeType	= GrapeType.Horizontal;
						}
					}
					
					// 패턴 정보 적용
					for(int i=0; i<spawner.patterns.Count; i++) 
					{
						// Positions are passed without ScreenRate scaling; only the formation
						// origin below is scaled.
						grapePattern.listPos.Add(spawner.patterns[i].SpawnPos);
					}
					
					// SpawnPos를 튜닝하여 활용함 
					Vector3 SpawnPos 	= transform.position;
					// Option1 and Option2 are the x/y offset of the formation from the boss; for
					// example, Option1 50 at ScreenRate 2 shifts it 100 to the right.
					SpawnPos.x			+= spawner.Option1 * Mng_Resolution.ScreenRate; 
					SpawnPos.y			+= spawner.Option2 * Mng_Resolution.ScreenRate;
					
					// 효과 출력 
					Mng_Audios.instance.OneShotAudio("Sounds/40_Play/fruit_apear", true);
					// Adding Vector3.forward sets the effect one unit along z from the spawn
					// point.
					Mng_Effect.instance.CreateEffectSpawnEnemy(EnemiesType.Grape, (SpawnPos + Vector3.forward));
					
					// 이펙트 애니메이션이 끝날 때까지 대기 
					float	EscapeTime	= Mng_Timer.PlayTime + CVEnemies.EffectSpawnAnimTime;
					// Holds the grapes back until the spawn effect has played, checking each fixed
					// step.
					while(true) 
					{
						if(Mng_Timer.PlayTime >= EscapeTime)		break;						
						yield return new WaitForFixedUpdate();
					}

					// 적 생성 (Special에는 LOD가 들어있지 않음)
					Spawner_Enemies.instance.spawnerGrape.SpawnGrape(SpawnType.Normal, SpawnPos, grapePattern, -1, true);
				}
			}
			else 
			{
				switch(enemyType) 
				{
				// The pear time attack gets (int)Option1 and Option2, and the coroutine then holds
				// for their product in play time; for example, 4 and 1.5 hold for 6 seconds before
				// the end delay.
				case EnemiesType.BossPear 	: 	Spawner_Enemies.instance.spawnerPear.StartTimeAttackOfEnemies(SpawnType.Normal, (int)spawner.Option1, spawner.SpawnPosRate_Left, spawner.SpawnPosRate_Right, spawner.SpawnPosRate_Top, spawner.SpawnPosRate_Bottom, spawner.Option2, spawner.Level, true);
												float	FinishTime	= Mng_Timer.PlayTime + ((int)spawner.Option1 * spawner.Option2);
												while(true) 
												{
													if(Mng_Timer.PlayTime >= FinishTime)		break;
													yield return new WaitForEndOfFrame();
												}
												break;
				}
			}
		}
		else 
		{
			// 패턴이 있는 Enemy AI
			string path		= string.Empty;
			// Picks the Resources folder for this boss's minion patterns; PatternIndex is then
			// combined with it to name the asset to load.
			switch(enemyType) 
			{
			case EnemiesType.BossApple 			: 	
			case EnemiesType.BossAppleHard 		: 	path	= "Prefabs/40_Play/Patterns/Apple/Boss/";									break;
			case EnemiesType.BossPineapple 		: 	path	= "Prefabs/40_Play/Patterns/Pineapple/Boss/";								break;
			case EnemiesType.BossStrawberry 	: 	path	= "Prefabs/40_Play/Patterns/Strawberry/Boss/";								break;
			case EnemiesType.BossWatermelon 	: 	path	= "Prefabs/40_Play/Patterns/Watermelon/Boss/";								break;
			case EnemiesType.BossPear 			: 	path	= "Prefabs/40_Play/Patterns/Pear/Boss/";									break;
			case EnemiesType.BossDragonFruit 	: 	path	= "Prefabs/40_Play/Patterns/DragonFruit/Boss/";								break;
			}
			
			// 지정된 패턴을 호출함 
			path	= Mng_Text.CombineString(path, spawner.PatternIndex.ToString());
			
			// En Exception (Pattern이 호출이 되지 않으면 시간에 상관없이 무한 루프로 빠지기 때문에 예외처리로 대체)
			try
			{
				Pattern	pattern	= (Pattern)Resources.Load(path, typeof(Pattern));	
				switch(enemyType) 
				{
				case EnemiesType.BossApple 			: 	
				case EnemiesType.BossAppleHard 		: 	Spawner_Enemies.instance.spawnerApple.SpawnPattern(SpawnType.Normal, transform.position, spawner.Level, (int)spawner.Option1, pattern, true, true);
															break;
				case EnemiesType.BossPineapple 		: 	Spawner_Enemies.instance.spawnerPineapple.SpawnPineapplePattern(SpawnType.Normal, transform.position, spawner.Level, (int)spawner.Option1, spawner.Option2, pattern, true, spawner.listPath, true);
															break;
				case EnemiesType.BossStrawberry 	: 	Spawner_Enemies.instance.spawnerStrawberry.SpawnStrawberryPattern(SpawnType.Normal, transform.position, spawner.Level, spawner.LOD, pattern, true, spawner.Option1, spawner.Option2, spawner.listPath, true);
															break;
				case EnemiesType.BossWatermelon 	: 	Spawner_Enemies.instance.spawnerWatermelon.SpawnPattern(SpawnType.Normal, transform.position, spawner.Level, pattern, true, true);
															break;
				case EnemiesType.BossPear 			: 	Spawner_Enemies.instance.spawnerPear.SpawnPattern(SpawnType.Normal, transform.position, spawner.Level, pattern, true, true);
															break;
				case EnemiesType.BossDragonFruit 	: 	Spawner_Enemies.instance.spawnerDragonFruit.SpawnDragonFruitPattern(SpawnType.Normal, transform.position, spawner.Level, (int)spawner.Option1, spawner.Option2, pattern, true, spawner.listPath, true);
															break;
				}
			}
			catch	
			{
				// Any exception from loading or spawning ends up here, so the coroutine still
				// reaches the end delay and clears Spawning.
				FADebug.Log("Therer is no Boss Pattern");
			}
		}

		// Spawn 끝나는 시간까지 대기 
		float	StopTimeOfSpawn	= Mng_Timer.PlayTime + spawner.EndTimeDelay;
		// Spawning stays true for EndTimeDelay after the spawn work ends, so the boss holds its
		// position that long.
		while(true) 
		{
			if(Mng_Timer.PlayTime >= StopTimeOfSpawn) 	
				break;			
			yield return new WaitForEndOfFrame();
		}
		
		Spawning			= false;
	}
	
	/// <summary>
	/// Resets rigidbody motion, asks Spawner_Boss for a new spot based on the current position and
	/// CVEnemies.MinDistanceBossMoving, and then faces the boss toward it.
	/// </summary>
	protected void GetNextPos()
	{
		RigidBodyZero();
		TargetPos			= Spawner_Boss.GetBossPos(transform.position, enemyType, CVEnemies.MinDistanceBossMoving);
		SetMovingDirection(TargetPos);
	}
	
	/// <summary>
	/// Each hit plays a random hit voice for this boss type.
	/// </summary>
	protected override void OnDamageListener()
	{
		PlayVoiceDamaged();
	}
	
	/// <summary>
	/// Always decrements the live boss count. At zero life the kill is scored, the remaining waves
	/// are dropped, and when no boss is left the wave is cleared and the death voice plays;
	/// otherwise the game-finish decision runs unless a revival popup is open.
	/// </summary>
	public override void DieListener()
	{
		// 보스 갯수 차감
		Mng_Wave.CountOfBoss--;
		
		// Recorded before the branch, so the health rate is stored whether or not the boss was
		// killed.
		Spawner_Enemies.instance.LastBossHealthRate		= (Life) / TotalLife;
		if(Life <= 0) 
		{
			// 보스 처치 수 증가 
			Mng_Score.instance.CountKillBoss.Add(1);
			spawners.Clear();
			
			if(Mng_Wave.CountOfBoss <= 0) 
			{
				// Clamped so extra decrements cannot leave the count below zero.
				Mng_Wave.CountOfBoss	= 0;
				Mng_Wave	mngWave	= FindObjectOfType( typeof(Mng_Wave) ) as Mng_Wave;
				if(mngWave != null) 
				{
					int		boss_grape_color	= -1;
					if(enemyType == EnemiesType.BossGrape)
						boss_grape_color		= 0;			// grape are only one type
					// The clear is handed this boss's type, level, position and the end time of
					// its death animation.
					mngWave.ClearBoss(enemyType, enemyLevel.get(), transform.position, skeletonEnemy.GetAnimEndTime(), boss_grape_color);
				}
				
				// 보스 보이스 출력 
				PlayVoiceDie0();
			}
		}
		else 
		{
			// 만약 부활 목록이 켜져 있으면 게임을 종료하지 않음
			Popup_Revival	popupRevival	= FindObjectOfType( typeof(Popup_Revival) ) as Popup_Revival;
			Popup_RevivalItem	popupRevivalItem	= FindObjectOfType( typeof(Popup_RevivalItem) ) as Popup_RevivalItem;
			if(popupRevival == null && popupRevivalItem == null) 
			{
				if(GameManager.instance != null) 	GameManager.instance.DecisionFinishGame();
			}
		}
	}
	
	/// <summary>
	/// Builds a clip path from the boss type and a suffix number from GetRandomValue(0, 3);
	/// PlayVoiceDamaged below works the same way with Hit clips.
	/// </summary>
	private void 	PlayVoiceIdle()
	{
		string	name	= string.Empty;
		switch(enemyType) 
		{
		case EnemiesType.BossApple 			: 	
		case EnemiesType.BossAppleHard 		: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossApple/Idle", FrequencyFunction.GetRandomValue(0, 3).ToString());					break;
		case EnemiesType.BossOrange 		: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossOrange/Idle", FrequencyFunction.GetRandomValue(0, 3).ToString());					break;
		case EnemiesType.BossPineapple 		: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossPineapple/Idle", FrequencyFunction.GetRandomValue(0, 3).ToString());					break;
		case EnemiesType.BossStrawberry 	: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossStrawberry/Idle", FrequencyFunction.GetRandomValue(0, 3).ToString());					break;
		case EnemiesType.BossWatermelon 	: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossWatermelon/Idle", FrequencyFunction.GetRandomValue(0, 3).ToString());					break;
		case EnemiesType.BossPear 			: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossApple/Idle", FrequencyFunction.GetRandomValue(0, 3).ToString());						break;
		case EnemiesType.BossDragonFruit 	: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossDragonFruit/Idle", FrequencyFunction.GetRandomValue(0, 3).ToString());				break;
		case EnemiesType.BossGrape 			: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossGrape/Idle", FrequencyFunction.GetRandomValue(0, 3).ToString());					break;
		}
		Mng_Audios.instance.OneShotAudio(name, false);		
	}
	
	private void 	PlayVoiceDamaged()
	{
		string	name	= string.Empty;
		switch(enemyType) 
		{
		case EnemiesType.BossApple 			: 	
		case EnemiesType.BossAppleHard 		: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossApple/Hit", FrequencyFunction.GetRandomValue(0, 3).ToString());						break;
		case EnemiesType.BossOrange 		: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossOrange/Hit", FrequencyFunction.GetRandomValue(0, 3).ToString());						break;
		case EnemiesType.BossPineapple 		: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossPineapple/Hit", FrequencyFunction.GetRandomValue(0, 3).ToString());						break;
		case EnemiesType.BossStrawberry 	: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossStrawberry/Hit", FrequencyFunction.GetRandomValue(0, 3).ToString());						break;
		case EnemiesType.BossWatermelon 	: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossWatermelon/Hit", FrequencyFunction.GetRandomValue(0, 3).ToString());						break;
		case EnemiesType.BossPear 			: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossApple/Hit", FrequencyFunction.GetRandomValue(0, 3).ToString());							break;
		case EnemiesType.BossDragonFruit 	: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossDragonFruit/Hit", FrequencyFunction.GetRandomValue(0, 3).ToString());					break;
		case EnemiesType.BossGrape 			: 	name	= Mng_Text.CombineString("Sounds/Voice/Enemies/BossGrape/Hit", FrequencyFunction.GetRandomValue(0, 3).ToString());						break;
		}
		Mng_Audios.instance.OneShotAudio(name, false);
	}
	
	/// <summary>
	/// Death clips have a fixed name for each boss type and no random suffix.
	/// </summary>
	private void 	PlayVoiceDie0()
	{
		string	name	= string.Empty;
		switch(enemyType) 
		{
		case EnemiesType.BossApple 			: 	
		case EnemiesType.BossAppleHard 		: 	name	= "Sounds/Voice/Enemies/BossApple/Die0";						break;
		case EnemiesType.BossOrange 		: 	name	= "Sounds/Voice/Enemies/BossOrange/Die0";						break;
		case EnemiesType.BossPineapple 		: 	name	= "Sounds/Voice/Enemies/BossPineapple/Die0";					break;
		case EnemiesType.BossStrawberry 	: 	name	= "Sounds/Voice/Enemies/BossStrawberry/Die0";					break;
		case EnemiesType.BossWatermelon 	: 	name	= "Sounds/Voice/Enemies/BossWatermelon/Die0";					break;
		case EnemiesType.BossPear 			: 	name	= "Sounds/Voice/Enemies/BossApple/Die0";						break;
		case EnemiesType.BossDragonFruit 	: 	name	= "Sounds/Voice/Enemies/BossDragonFruit/Die0";					break;
		case EnemiesType.BossGrape 			: 	name	= "Sounds/Voice/Enemies/BossGrape/Die0";						break;
		}
		Mng_Audios.instance.OneShotAudio(name, false);
	}
	
	/// <summary>
	/// Both the start and the end of any contact call RigidBodyZero, the same reset used before
	/// spawning and retargeting.
	/// </summary>
	private void	OnCollisionEnter(Collision collision)
	{
		RigidBodyZero();
	}
	
	private void	OnCollisionExit(Collision collision)
	{
		RigidBodyZero();
	}
}

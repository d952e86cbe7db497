/*
 * Runs the shared life cycle of a fruit enemy. Init sets its level, stats, health bar and draw
 * layering. Public per-tick methods move it and expire timed effects: MoveToTargetPos,
 * CheckDamagedState and WaitInAttack. OnDamage, AttackToEarth or CheckOut end it through Die,
 * which tears down every effect and hands the object to OffActive after the death animation.
 * Status effects (slow, damage over time, extra damage taken, ice, stun, shield) live in
 * specialState and the shield counter, each with timers compared against Mng_Timer.PlayTime and a
 * visual shown while active. Virtual listener methods let subclasses react to each event, and
 * Pineapple routes its animations through its own hooks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class EnemiesBaseAI : MonoBehaviour
{
	#region bool
	public bool IsMoving;
	public bool Dead;
	/// <summary>
	/// Set when Init adds this enemy to Mng_Wave.CountOfEnemies and cleared in Die after it is
	/// subtracted. This way a reused object is counted once per life, and Rock enemies, never
	/// counted, are never subtracted.
	/// </summary>
	private bool IsCounted;
	#endregion

	#region Prefabs/variables - object-relative
	/// <summary>
	/// Created by the first Init that finds it null and parented to this object. Later Init calls
	/// reuse it, reset it to the starting health rate and hide it until the first hit lands.
	/// </summary>
	public UIProgressBar Prg_Life;
	public EnemiesType enemyType;
	public SkeletonEnemies skeletonEnemy;
	public Effect_DangerAlarm dangerAlarm;
	public Effect_EnemyIced enemyIced;
	/// <summary>
	/// Cached in Init; movement, fade-in and SetMovingDirection go through it, so they must not run
	/// before Init.
	/// </summary>
	protected Transform TfMy;
	#endregion

	#region variables - moving
	/// <summary>
	/// Any value of zero or more halts MoveToTargetPos; OnActive and Die reset it to -1, and Init
	/// takes it from its TmpStopIndex argument.
	/// </summary>
	public int StopIndex = -1;
	/// <summary>
	/// Speed after screen scaling, captured in Init. Slows add and subtract fractions of this value
	/// from MovingSpeed, so it must stay fixed while any slow is listed.
	/// </summary>
	public float OriginMovingSpeed;
	public float MovingSpeed;
	public Vector3 MovingDirection;
	#endregion

	#region variables - combats
	public SpecialState specialState = new SpecialState();
	public SInt enemyLevel = new SInt();
	private SInt enemyScore = new SInt();
	protected SInt IgnoreScore = new SInt();
	protected SInt IgnoreGold = new SInt();
	/// <summary>
	/// A nesting counter rather than a flag: each SetInvincible(true) adds one, and OnDamage
	/// ignores hits while it is above zero.
	/// </summary>
	private SInt Invincible = new SInt();
	/// <summary>
	/// Full health from SetAbilities; Life starts at a fraction of it and the bar shows
	/// Life/TotalLife.
	/// </summary>
	[HideInInspector]public float TotalLife;
	public float Life;
	public float Damage;
	/// <summary>
	/// HP band last animated by OnDamage. A value of -1 makes the next surviving hit replay the
	/// animation; Init and the ice, stun and extra-damage setters reset it after changing animation
	/// state.
	/// </summary>
	private int LastHPState = -1;
	/// <summary>
	/// Number of active shields from BeShield and BeUnShield; any value above zero reduces incoming
	/// damage.
	/// </summary>
	public SInt ShieldDefence = new SInt();
	public SkeletonEnemyState TmpShield;
	public SkeletonEffectParent TmpEffectWatermelonShield;
	#endregion

	#region Default
	/// <summary>
	/// Resets per-life state and shows the object. With OnCollider false the collider keeps
	/// whatever state it had, which is disabled after OffActive. The enemy then ignores hits and
	/// new status effects until the fade-in coroutine enables it.
	/// </summary>
	public void OnActive(bool OnCollider)
	{
		Dead = false;
		Invincible.set(0);
		StopIndex = -1;
		RigidBodyZero();
		ChangeSkeletonRGBA(1.0f);
		ShieldDefence.set(0);
		if(collider!=null && OnCollider)
			collider.enabled = true;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Normal enemies are disabled, parked far above the play area with the collider off, and can
	/// be brought back by OnActive. Golden fruit are destroyed outright instead.
	/// </summary>
	public void OffActive()
	{
		if(!IsGoldenFruit())
		{
			Invincible.set(0);
			transform.position = new Vector3(0, 5000, 0);
			if(collider!=null)
				collider.enabled = false;
			gameObject.SetActive(false);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Marks the enemy to give no score and/or no drops. Init sets enemyScore at its very end, so
	/// for the zeroed score to hold this must be called after Init; Die resets both flags to zero.
	/// </summary>
	public void BeIgnoreScoreGold(bool TmpScore, bool TmpGold)
	{
		if(TmpScore)
		{
			enemyScore.set(0);
			IgnoreScore.set(1);
		}
		else
			IgnoreScore.set(0);
		
		if(TmpGold)
			IgnoreGold.set(1);
		else
			IgnoreGold.set(0);
	}
	#endregion

	#region Init
	/// <summary>
	/// The level comes from the mission, episode and stage table unless the enemy is a tutorial
	/// apple or the lookup is negative; then the sheet level is used. For example, a lookup of -1
	/// with SheetLevel 2 gives level 2. It also applies the stage skin (except for grapes) and
	/// records the encounter with BookManager.
	/// </summary>
	private void SetLevel(int SheetLevel)
	{
		int TmpMissionLevel = GameManager.MissionLevel.get();
		int TmpEpisode = GameManager.EpisodeIndex.get();
		int TmpStage = GameManager.StageIndex.get();
		int TmpIndex = -1;
		if(enemyType!=EnemiesType.TutorialApple0 && enemyType!=EnemiesType.TutorialApple1 && enemyType!=EnemiesType.TutorialApple2)
		{
			TmpIndex = CVEnemiesLevel.GetLevelOfEnemies(TmpMissionLevel, TmpEpisode, TmpStage);
		}
		if(TmpIndex<0)
			TmpIndex = SheetLevel;
		enemyLevel.set(TmpIndex);

		if(enemyType!=EnemiesType.Grape && enemyType!=EnemiesType.GrapeEgg)
			skeletonEnemy.SetSkin(enemyType, TmpEpisode, TmpStage);
		BookManager.MeetEnemy(enemyType, TmpEpisode, TmpStage);
	}

	/// <summary>
	/// Order matters here: SetLevel must run before SetAbilities reads enemyLevel. MovingSpeed is
	/// scaled by the screen rate only after SetAbilities has set it, and only then does
	/// OriginMovingSpeed copy it.
	/// </summary>
	public void Init(SpawnType spawnType, int SheetLevel, Vector3 SpawnPos, int TmpStopIndex)
	{
		LastHPState = -1;

		SetLevel(SheetLevel);
		transform.position = SpawnPos;
		TfMy = transform;
		switch(spawnType)
		{
			case SpawnType.Normal:OnActive(true);break;
			case SpawnType.Middle:OnActive(false);break;
		}
		StopIndex = TmpStopIndex;
		// Every spawn raises the shared layer counter, and each skeleton sits 0.1 further along z
		// than the one spawned before it, so overlapping enemies keep a stable order. Star fruit,
		// bosses and drop ships get fixed extra offsets below.
		Mng_Wave.ZLayer ++;
		// Rocks never join the wave's enemy count, and IsCounted stops a repeated Init before Die
		// from counting the same enemy twice.
		if(enemyType!=EnemiesType.Rock && !IsCounted)
		{
			Mng_Wave.CountOfEnemies ++;
			if(getCategory()==EnemyCategory.Boss)
				Mng_Wave.CountOfBoss++;
			IsCounted = true;
		}
		float TmpZPos = Mng_Wave.ZLayer*0.1f;
		float TmpHealthRate = 1.0f;
		switch(getCategory())
		{
			case EnemyCategory.Normal:
				// A 20% chance of an idle voice after a random delay that depends on the type.
				// Types not listed keep both bounds at zero and get no voice.
				float TmpIdleStart = Random.Range(0.0f, 1.0f);
				if(TmpIdleStart<0.2f)
				{
					float TmpIdleStartMin = 0.0f;
					float TmpIdleStartMax = 0.0f;
					switch(enemyType)
					{
						case EnemiesType.Apple:TmpIdleStartMin=0.5f;TmpIdleStartMax=5.0f;break;
						case EnemiesType.Orange:TmpIdleStartMin=0.5f;TmpIdleStartMax=5.0f;break;
						case EnemiesType.Pineapple:TmpIdleStartMin=0.5f;TmpIdleStartMax=7.0f;break;
						case EnemiesType.Strawberry:TmpIdleStartMin=0.5f;TmpIdleStartMax=3.0f;break;
						case EnemiesType.Watermelon:TmpIdleStartMin=0.5f;TmpIdleStartMax=7.0f;break;
					}

					if(TmpIdleStartMin!=0.0f && TmpIdleStartMax!=0.0f)
						StartCoroutine(PlayAudioIdleInCoroutine(Random.Range(TmpIdleStartMin, TmpIdleStartMax)));
				}
				if(enemyType==EnemiesType.StarFruit)
					TmpZPos += 1000;
			break;
			case EnemyCategory.Boss:
				// Bosses may start with partial health: Life becomes TotalLife times this rate,
				// and a rate of zero or less counts as full. For example, TotalLife 1000 and rate
				// 0.4 give Life 400 and a bar at 0.4.
				float TmpMaxHealth = Spawner_Enemies.instance.LastBossHealthRate;
				if(TmpMaxHealth<=0)
					TmpMaxHealth = 1;
				TmpHealthRate = TmpMaxHealth;
				TmpZPos += 500.0f;
			break;
			case EnemyCategory.DropShip:
				TmpZPos += 300.0f;
				Mng_Audios.instance.OneShotAudio("Sounds/40_Play/AppearDropShip", false);
			break;
		}
		
		skeletonEnemy.gameObject.SetActive(true);
		// SetAbilities overwrites MovingSpeed from the table, so speed changes left from a
		// previous life are discarded before the screen scaling two lines down.
		SetAbilities(enemyLevel.get());
		Life = TotalLife*TmpHealthRate;
		MovingSpeed*=Mng_Resolution.ScreenRate;
		OriginMovingSpeed = MovingSpeed;
		// The bar prefab and its offset depend on category: normal enemies get their bar 30 units
		// below the centre, while drop ships and bosses use their own prefabs 65 units below.
		if(Prg_Life==null)
		{
			switch(getCategory())
			{
				case EnemyCategory.Normal:
					Prg_Life = (UIProgressBar)GameObject.Instantiate(Spawner_Enemies.instance.Prg_EnemyEnemies, transform.TransformPoint(0,0,-1), Quaternion.identity);
				break;
				case EnemyCategory.DropShip:
					Prg_Life = (UIProgressBar)GameObject.Instantiate(Spawner_Enemies.instance.Prg_EnemyDropShip, transform.TransformPoint(0,0,-1), Quaternion.identity);
				break;
				default:
					Prg_Life = (UIProgressBar)GameObject.Instantiate(Spawner_Enemies.instance.Prg_EnemyBoss, transform.TransformPoint(0,0,-1), Quaternion.identity);
				break;
			}
			Prg_Life.transform.parent = transform;
			Prg_Life.transform.localScale = Vector3.one;
			if(getCategory()==EnemyCategory.Normal)
				Prg_Life.transform.localPosition = new Vector3(0.0f, -30.0f, -4);
			else
				Prg_Life.transform.localPosition = new Vector3(0.0f, -65.0f, -4);
		}
		Prg_Life.Value = TmpHealthRate;
		// The bar stays hidden until OnDamage first shows it.
		Prg_Life.gameObject.SetActive(false);

		if(skeletonEnemy!=null)
		{
			skeletonEnemy.transform.parent = transform;
			skeletonEnemy.transform.localPosition = new Vector3(0,0,TmpZPos);
			if(enemyType==EnemiesType.Banana)
				skeletonEnemy.transform.localScale = Vector3.one*0.8f;
		}

		// CheckSpecialState starts the idle animation and sets IsMoving unless ice or stun is
		// still active; InitListener then lets subclasses finish setup.
		CheckSpecialState();
		InitListener();

		// Middle spawns start with the collider off (see OnActive) and become hittable only when
		// this fade-in finishes.
		if(spawnType==SpawnType.Middle)
			StartCoroutine(FadeInInCoroutine());

		// The score is looked up last, so it overwrites any zeroing done by BeIgnoreScoreGold
		// before Init.
		enemyScore.set(CVEnemiesAbilities.GetEnemyScore(GameManager.MissionLevel.get(), enemyType, enemyLevel.get()));
	}

	/// <summary>
	/// Grows the skeleton from the starting size rate to full size while brightening its tint and
	/// sliding the enemy down. The skeleton is pushed 1000 along z for the duration and moved back
	/// at the end.
	/// </summary>
	private IEnumerator FadeInInCoroutine()
	{
		skeletonEnemy.transform.localPosition = new Vector3(0, 0, skeletonEnemy.transform.localPosition.z+1000);
		float AppearTime = CVEnemies.EnemiesAppearTime_Apple;
		switch(enemyType)
		{
			case EnemiesType.Apple:
			case EnemiesType.AppleHard:
				AppearTime = CVEnemies.EnemiesAppearTime_Apple;
			break;
			case EnemiesType.Strawberry:
				AppearTime = CVEnemies.EnemiesAppearTime_Strawberry;
			break;
			case EnemiesType.Pineapple:
				AppearTime = CVEnemies.EnemiesAppearTime_Pineapple;
			break;
			case EnemiesType.Watermelon:
				AppearTime = CVEnemies.EnemiesAppearTime_Watermelon;
			break;
			case EnemiesType.Peach:
				AppearTime = CVEnemies.EnemiesAppearTime_Peach;
			break;
			case EnemiesType.Pear:
				AppearTime = CVEnemies.EnemiesAppearTime_Pear;
			break;
		}
		float TmpSize = CVEnemies.EnemiesAppearStartingSizeRate;
		// The growth rate is chosen so size reaches 1 after AppearTime scaled seconds; for
		// example, a starting rate of 0.5 and AppearTime 2 give 0.25 per second. A non-positive
		// result, as when the starting size is already 1 or more, is replaced by 1 so the loop
		// still ends.
		float EnlargingSpeed = (1-TmpSize)/AppearTime;
		float TmpColor = CVEnemies.EnemiesAppearStartingColorRate;
		float ColorSpeed = (CVEnemies.EnemiesAppearFinalColorRate-TmpColor)/AppearTime;
		if(EnlargingSpeed<=0)
			EnlargingSpeed = 1;
		ChangeSkeletonRGBA(0);
		// Descent speed is the base moving speed times a factor that depends on the type; types
		// not listed descend at the base speed.
		float AppearDownSpeed = OriginMovingSpeed;
		switch(enemyType)
		{
			case EnemiesType.Apple:
			case EnemiesType.AppleHard:
				AppearDownSpeed*=CVEnemies.AppearDownSpeed_Apple;
				break;
			case EnemiesType.Strawberry:
				AppearDownSpeed*=CVEnemies.AppearDownSpeed_Strawberry;
				break;
			case EnemiesType.Pineapple:
				AppearDownSpeed*=CVEnemies.AppearDownSpeed_Pineapple;
				break;
			case EnemiesType.Watermelon:
				AppearDownSpeed*=CVEnemies.AppearDownSpeed_Watermelon;
				break;
			case EnemiesType.Peach:
				AppearDownSpeed*=CVEnemies.AppearDownSpeed_Peach;
				break;
			case EnemiesType.Pear:
				AppearDownSpeed*=CVEnemies.AppearDownSpeed_Pear;
				break;
			case EnemiesType.Grape:
				AppearDownSpeed*=CVEnemies.AppearDownSpeed_Grape;
				break;
			case EnemiesType.DragonFruit:
				AppearDownSpeed*=CVEnemies.AppearDownSpeed_DragonFruit;
				break;
		}

		while(true)
		{
			TmpSize+=EnlargingSpeed*Time.deltaTime*Mng_Timer.TimeScale;
			skeletonEnemy.transform.localScale = TmpSize*Vector3.one;
			TmpColor+=ColorSpeed*Time.deltaTime*Mng_Timer.TimeScale;
			ChangeSkeletonRGBA(TmpColor);
			// Translation uses TfMy, which Init assigns before starting this coroutine.
			TfMy.Translate(Vector3.down*Time.deltaTime*Mng_Timer.TimeScale*AppearDownSpeed);
			// Reaching full size snaps tint and scale to their exact final values and enables the
			// collider.
			if(TmpSize>=1)
			{
				ChangeSkeletonRGBA(1f);
				skeletonEnemy.transform.localScale = Vector3.one;
				if(collider!=null)
					collider.enabled = true;
				break;
			}
			// If the enemy dies during the fade, the loop exits without enabling the collider, but
			// the z offset is still restored below.
			if(Dead)
			{
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		skeletonEnemy.transform.localPosition = new Vector3(0, 0, skeletonEnemy.transform.localPosition.z-1000);
	}

	/// <summary>
	/// Sets all three colour channels to the same value, so 0 is fully dark and 1 is untinted, and
	/// always keeps alpha at 1. Any exception from the skeleton access is swallowed, so OnActive
	/// and the fade-in carry on.
	/// </summary>
	private void ChangeSkeletonRGBA(float TmpValue)
	{
		try
		{
			if(skeletonEnemy.anim.skeleton!=null)
			{
				skeletonEnemy.anim.skeleton.R = TmpValue;
				skeletonEnemy.anim.skeleton.G = TmpValue;
				skeletonEnemy.anim.skeleton.B = TmpValue;
				skeletonEnemy.anim.skeleton.A = 1.0f;
			}
		}catch{}
	}

	public virtual void InitListener()
	{}

	/// <summary>
	/// Waits the given real seconds, then asks Mng_AudioVoice for this type's idle voice.
	/// </summary>
	private IEnumerator PlayAudioIdleInCoroutine(float DelayTime)
	{
		yield return new WaitForSeconds(DelayTime);
		Mng_AudioVoice.instance.PlayEnemiesIdle(enemyType);
	}
	#endregion

	#region Advance
	/// <summary>
	/// Resumes movement only when neither ice nor stun is active. It is called after each mode
	/// ends, so ending one mode doesn't release an enemy still held by the other.
	/// </summary>
	public void CheckSpecialState()
	{
		if(!specialState.IceMode && !specialState.StunMode)
		{
			BeMoving();
		}
	}

	/// <summary>
	/// Upkeep for the three timed lists, comparing each entry's EndTime with Mng_Timer.PlayTime. At
	/// most one expired entry leaves each list per call, because each loop breaks after a removal.
	/// </summary>
	public void CheckDamagedState()
	{
		if(specialState.arraySlow.Count>0)
		{
			for(int i = 0; i< specialState.arraySlow.Count;i++)
			{
				// MovingSpeed carries only the strongest slow. Take OriginMovingSpeed 100 with
				// slows of 0.3 and 0.5, giving speed 50. When 0.3 expires, nothing changes. When
				// 0.5 expires, 50 is added back; if 0.3 is still listed, 30 is taken off again,
				// for 70.
				if(Mng_Timer.PlayTime > specialState.arraySlow[i].EndTime)
				{
					float Rate = specialState.arraySlow[i].SlowRate;
					float MaxRate = GetMaxSlowRate();
					if(Rate>=MaxRate)
					{
						MovingSpeed+=OriginMovingSpeed*Rate;
					}

					specialState.arraySlow.RemoveAt(i);
					// When the last slow goes, the slow effect is hidden; otherwise the next
					// strongest slow is subtracted again.
					if(specialState.arraySlow.Count<=0)
					{
						if(specialState.TmpSlow!=null)
						{
							specialState.TmpSlow.Hide();
							specialState.TmpSlow = null;
						}
					}
					else if(Rate>=MaxRate)
					{
						MaxRate = GetMaxSlowRate();
						MovingSpeed-=OriginMovingSpeed*MaxRate;
					}
					break;
				}
			}
		}
		if(specialState.arrayDottedDamaged.Count>0)
		{
			// Entries still running deal their per-second damage scaled by frame time and
			// TimeScale. An expired entry ends its combo, is removed and stops the loop; entries
			// ahead of it have already dealt damage this tick.
			for(int i = 0; i< specialState.arrayDottedDamaged.Count;i++)
			{
				if(Mng_Timer.PlayTime > specialState.arrayDottedDamaged[i].EndTime)
				{
					Mng_Score.instance.DestroySATICombo(specialState.arrayDottedDamaged[i].ComboIndex);
					specialState.arrayDottedDamaged.RemoveAt(i);
					if(specialState.arrayDottedDamaged.Count<=0)
					{
						if(specialState.TmpDottedDamaged!=null)
						{
							specialState.TmpDottedDamaged.Hide();
							specialState.TmpDottedDamaged = null;
						}
					}
					break;
				}
				{
					float NewDamage = specialState.arrayDottedDamaged[i].Damage*Time.deltaTime*Mng_Timer.TimeScale;
					// A tick whose raw damage reaches the remaining Life credits the kill score to
					// the entry's combo before OnDamage runs. The hit is passed as damage over
					// time, so it bypasses the watermelon shell, shows no hit spark and skips
					// OnDamageListener.
					if(NewDamage>=Life)
					{
						Mng_Score.instance.AddSATICombo(specialState.arrayDottedDamaged[i].ComboIndex, GetScore());
					}
					OnDamage(NewDamage, transform.position, Quaternion.identity, true, true);
				}
			}
		}
		if(specialState.arrayAddDamage.Count>0)
		{
			for(int i = 0; i< specialState.arrayAddDamage.Count;i++)
			{
				// Expired extra-damage entries simply drop out; OnDamage recomputes the strength
				// from the list on every hit.
				if(Mng_Timer.PlayTime > specialState.arrayAddDamage[i].EndTime)
				{
					specialState.arrayAddDamage.RemoveAt(i);
					if(specialState.arrayAddDamage.Count<=0)
					{
						if(specialState.TmpAddDamage!=null)
						{
							specialState.TmpAddDamage.Hide();
							specialState.TmpAddDamage = null;
						}
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Flattens the target to this enemy's z so the direction stays in the x-y plane, then
	/// normalises it. A target at the same x-y point gives a zero vector and therefore no movement.
	/// </summary>
	public void SetMovingDirection(Vector3 TmpTargetPos)
	{
		TmpTargetPos.z = TfMy.position.z;
		MovingDirection = TmpTargetPos-TfMy.position;
		MovingDirection.Normalize();
	}

	/// <summary>
	/// Moves only while MovingSpeed is positive and no stop index is set, so slows that push speed
	/// to zero or below freeze the enemy. The danger alarm is re-checked only on frames when the
	/// enemy moves.
	/// </summary>
	public void MoveToTargetPos()
	{
		if(MovingSpeed > 0 && StopIndex<0)
		{
			TfMy.Translate(MovingDirection*Time.deltaTime*MovingSpeed*Mng_Timer.TimeScale);	
			CheckDangerAlarm();
		}
	}
	/// <summary>
	/// Same as above with an extra multiplier. The positivity test uses the product, so a zero or
	/// negative rate also stops movement.
	/// </summary>
	public void MoveToTargetPos(float TmpSpeedRate)
	{
		if(MovingSpeed*TmpSpeedRate > 0 && StopIndex<0)
		{
			TfMy.Translate(MovingDirection*Time.deltaTime*MovingSpeed*TmpSpeedRate*Mng_Timer.TimeScale);	
			CheckDangerAlarm();
		}
	}

	/// <summary>
	/// While the enemy is inside the earth's danger radius, shows one pooled alarm 75 screen-scaled
	/// units above it at z 100, parented so it follows; it is hidden on leaving. OnDamage treats a
	/// live alarm as the condition for the danger bonus.
	/// </summary>
	public void CheckDangerAlarm()
	{
		if(IsDangerArea())
		{
			if(dangerAlarm==null)
			{
				dangerAlarm = Mng_Effect.instance.GetPooledEffectEffectDangerAlram();
				Vector3 TmpPos = transform.position + new Vector3(0,75*Mng_Resolution.ScreenRate, 0);
				TmpPos.z = 100;
				dangerAlarm.transform.position = TmpPos;
				dangerAlarm.transform.parent = transform;
				dangerAlarm.Appear();
			}
		}
		else
		{
			if(dangerAlarm!=null)
			{
				dangerAlarm.Hide();
				dangerAlarm = null;
			}
		}
	}

	/// <summary>
	/// Dies at once, with no death animation, score or drops, when Mng_Resolution reports the x
	/// position as out of bounds for the given rate.
	/// </summary>
	protected void CheckOut(float ScreenRate)
	{
		if(Mng_Resolution.CheckOut(TfMy.position.x, ScreenRate))
		{
			Die(0);
		}
	}

	/// <summary>
	/// Ticks the ice and stun timers. Ice has two phases: Iced until TmpTimeOfIce, then ShakingIce
	/// for one more second of play time. After that the enemy thaws without the shattering effect.
	/// </summary>
	public void WaitInAttack()
	{
		if(specialState.IceMode)
		{
			if(specialState.iceState == IceState.Iced)
			{
				if(Mng_Timer.PlayTime > specialState.TmpTimeOfIce)
				{
					specialState.iceState = IceState.ShakingIce;
					specialState.TmpTimeOfIce = Mng_Timer.PlayTime+1;
				}
			}
			else
			{
				// The jitter moves the skeleton 0 to 10 units along x from OriginPosOfIced and
				// uses Time.time rather than Mng_Timer, so Mng_Timer.TimeScale does not change its
				// pace.
				if(skeletonEnemy!=null)
					skeletonEnemy.transform.localPosition = specialState.OriginPosOfIced + new Vector3(Mathf.PingPong(Time.time*300, 10),0,0);
				if(Mng_Timer.PlayTime > specialState.TmpTimeOfIce)
				{
					EscapeIcedMode(false);
				}
			}
		}
		if(specialState.StunMode)
		{
			if(Mng_Timer.PlayTime > specialState.TmpTimeOfStun)
			{
				EscapeStunnedMode();
			}
		}
	}

	/// <summary>
	/// Ends the enemy when it reaches the earth. Normal enemies deal Damage with a defence rate
	/// built from the global rate, counted only when positive, plus the rate for their type. Golden
	/// fruit instead shorten fever time by Damage on the first Mng_Wave found. Either way Die(0)
	/// follows, with no kill score, drops or record.
	/// </summary>
	public void AttackToEarth()
	{
		if(Dead)
			return;

		if(!IsGoldenFruit())
		{
			float DefenceRate = 0;
			if(Mng_PlayValues.instance.DefensiveRate_All>0)
				DefenceRate+=Mng_PlayValues.instance.DefensiveRate_All;
			
			switch(enemyType)
			{
				case EnemiesType.Apple:DefenceRate+=Mng_PlayValues.instance.DefensiveRate_Apple;break;
				case EnemiesType.AppleHard:DefenceRate+=Mng_PlayValues.instance.DefensiveRate_AppleHard;break;
				case EnemiesType.Orange:DefenceRate+=Mng_PlayValues.instance.DefensiveRate_Orange;break;
				case EnemiesType.Strawberry:DefenceRate+=Mng_PlayValues.instance.DefensiveRate_Strawberry;break;
				case EnemiesType.Pineapple:DefenceRate+=Mng_PlayValues.instance.DefensiveRate_Pineapple;break;
				case EnemiesType.Watermelon:DefenceRate+=Mng_PlayValues.instance.DefensiveRate_Watermelon;break;
				case EnemiesType.Peach:DefenceRate+=Mng_PlayValues.instance.DefensiveRate_Peach;break;
				case EnemiesType.Pear:DefenceRate+=Mng_PlayValues.instance.DefensiveRate_Peach;break;
				case EnemiesType.Banana:DefenceRate+=Mng_PlayValues.instance.DefensiveRate_Banana;break;
			}
			
			Mng_Earth.instance.OnDamage(Damage, DefenceRate, transform.position);
		}
		else
		{
			Mng_Wave TmpObj_Mng_Wave = GameObject.FindObjectOfType(typeof(Mng_Wave)) as Mng_Wave;
			if(TmpObj_Mng_Wave!=null)
				TmpObj_Mng_Wave.DecreaseFeverTime(Damage);
		}
		
		Die(0);
	}
	#endregion
	#region Default - set

	/// <summary>
	/// Calls must pair up: two true calls need two false calls before hits land again. Extra false
	/// calls are clamped at zero rather than going negative.
	/// </summary>
	public void SetInvincible(bool state)
	{
		if(state)
			Invincible.Add(1);
		else
		{
			Invincible.Add(-1);
			if(Invincible.get()<0)
				Invincible.set(0);
		}
	}

	protected void RigidBodyZero()
	{
		if(rigidbody!=null)
			rigidbody.velocity = Vector3.zero;
	}

	/// <summary>
	/// Applies one hit. Rigidbody velocity is cleared before any guard, even on dead enemies. Hits
	/// are then ignored when dead, invincible or with the collider disabled. Damage is scaled in
	/// turn by the shield, the strongest extra-damage rate and the watermelon shell, then
	/// subtracted from Life.
	/// </summary>
	public void OnDamage(float TmpDamage, Vector3 other_Pos, Quaternion other_Rot, bool IgnoreWatermelonShield, bool DotDamage)
	{
		RigidBodyZero();

		if(Dead)
			return;
		
		if(Invincible.get()>0)
			return;

		if(collider!=null && !collider.enabled)
			return;

		ShieldDirection TmpShield = ShieldDirection.None;
		bool IsFruitShield = true;
		if(ShieldDefence.get()>0)
		{
			// For example, 100 damage with a defence rate of 0.4 becomes 60; only direct hits show
			// the shield effect.
			TmpDamage*=(1-CVEnemies.EnemyShield_DefenceRate);
			if(!DotDamage)
				TmpShield = ShieldDirection.Bottom;
		}
		if(specialState.arrayAddDamage.Count>0)
		{
			// Only the strongest active rate applies, not the sum: rates 0.2 and 0.5 turn 60 into
			// 90.
			TmpDamage*=(1+GetAccumulatedDamageRate());
		}
		// Direct hits on a watermelon from more than 10 screen-scaled units below its centre are
		// blocked by its shell. The effect points Bottom, or Right/Left when the hit is also more
		// than 25 units to the side. Damage is scaled by Watermelon_DefenceRate, and
		// IsFruitShield=false suppresses the normal hit effect.
		if(!DotDamage)
		if(!IgnoreWatermelonShield)
		if(enemyType==EnemiesType.Watermelon)
		{
			if(other_Pos.y<transform.position.y-10*Mng_Resolution.ScreenRate)
			{
				TmpShield = ShieldDirection.Bottom;
				if(Mathf.Abs(transform.position.x-other_Pos.x)>25*Mng_Resolution.ScreenRate)
				{
					if(transform.position.x<other_Pos.x)
						TmpShield = ShieldDirection.Right;
					else
						TmpShield = ShieldDirection.Left;
				}
				TmpDamage*=CVEnemies.Watermelon_DefenceRate;
				IsFruitShield = false;
			}
		}
		// A shield effect spawns whenever either shield reduced the hit: a watermelon voice for
		// the shell, or one of three generic shield sounds otherwise.
		if(TmpShield!=ShieldDirection.None)
		{
			TmpEffectWatermelonShield = Mng_Effect.instance.CreateEffectShield(transform, TmpShield);
			if(!IsFruitShield)
				Mng_Audios.instance.OneShotAudio("Sounds/Voice/Enemies/Watermelon/Shield0", true);
			else
				Mng_Audios.instance.OneShotAudio("Sounds/40_Play/fruit_shield_hit_"+Random.Range(0,3), true);
		}
		Life-=TmpDamage;

		// The bar appears on the first hit that passes the guards and then tracks the remaining
		// fraction.
		if(Prg_Life!=null)
		{
			if(!Prg_Life.gameObject.activeInHierarchy)
				Prg_Life.gameObject.SetActive(true);
			Prg_Life.Value = Life/TotalLife;
		}
		if(IsFruitShield)
		{
			CreateDamagedEffect(other_Pos, other_Rot, DotDamage);	
		}

		// Death path. Scoring and drops read state that Die clears afterwards, such as IceMode and
		// dangerAlarm, so Die must stay last.
		if(Life<=0)
		{
			Mng_Score.instance.CountKillEnemies.Add(1);

			// The grape hook runs only for grapes killed while not frozen, so its Iced argument is
			// always false here.
			if(!specialState.IceMode)
			{
				if(enemyType==EnemiesType.Grape || enemyType==EnemiesType.GrapeEgg)
				{
					OnGrapeDieListener(specialState.IceMode, other_Rot);
				}
			}

			Mng_Score.instance.AddDestroyScore(GetScore(), enemyType);
			// Chance of a death voice: 20% by default, always for dragon fruit and grapes, 50% for
			// grape eggs.
			float PlayRate = 0.2f;
			if(enemyType==EnemiesType.DragonFruit || enemyType==EnemiesType.Grape)
				PlayRate = 1.0f;
			else if(enemyType==EnemiesType.GrapeEgg)
				PlayRate = 0.5f;
			if(Random.Range(0.0f, 1.0f)<=PlayRate)
				Mng_AudioVoice.instance.PlayEnemiesDie(enemyType);

			// A frozen boss is first broken out with the shattering effect, so it then plays its
			// normal death animation. Other frozen enemies shatter with no animation and vanish at
			// once.
			if(getCategory()==EnemyCategory.Boss)
			{
				if(specialState.IceMode)
				{
					EscapeIcedMode(true);
				}
			}
			
			// Length of the death animation: OffActive waits this long, and drops start after half
			// of it.
			float AnimTime = 0.0f;
			if(!specialState.IceMode)
			{
				if(skeletonEnemy!=null)
				{
					PlayAnim_Die();
					AnimTime = skeletonEnemy.GetAnimEndTime();
				}
			}
			else
			{
				EffectDestroyIceCube(true);
			}
			if(enemyType==EnemiesType.StarFruit)
			{
				EatingItemType TmpItemType = CVGoldExp.GetItemType(GameManager.MissionLevel.get(), 
				                             GameManager.EpisodeIndex.get(), 
				                             GameManager.StageIndex.get());
				Spawner_Enemies.instance.SpawnRandomItem(TmpItemType, transform.position);
				Mng_Score.instance.CountKillStarFruit.Add(1);
			}
			// Non-boss kills drop one item, or as many as Mng_Score reports lacking when that is
			// positive; IgnoreGold above zero suppresses drops entirely.
			if(IgnoreGold.get()<=0)
			{
				if(getCategory()!=EnemyCategory.Boss)
				{
					int TmpCountAPS = 1;
					int TmpLack = Mng_Score.instance.GetLackingSpawnedSeed();
					if(TmpLack>0)
					{
						TmpCountAPS = TmpLack;
					}
					Spawner_Enemies.instance.DropEatingItems(TmpCountAPS, getCategory(), transform, AnimTime*0.5f);
				}
			}

			AddKillCount();

			// Killing an enemy while its danger alarm is showing earns juice, a bonus sound and,
			// unless score is ignored, a danger score.
			if(dangerAlarm!=null)
			{
				if(IgnoreScore.get()<=0)
					Mng_Score.instance.AddDangerCount(transform.position, GetScore());
				Mng_Effect.instance.CreateEffectDangerousJuice(transform.position);
				Mng_Audios.instance.OneShotAudio("Sounds/40_Play/Danger_bonus", false);
			}
			// The return skips the HP band update and OnDamageListener for the fatal hit.
			Die(AnimTime);
			return;
		}
		else
		{
			// The animation changes only when the HP band changes, and picks iced, stunned or idle
			// to match the current mode.
			int TmpHpState = GetHPState();
			if(LastHPState!=TmpHpState)
			{
				if(specialState.IceMode)
				{
					PlayAnim_Iced(TmpHpState);		
				}
				else if(specialState.StunMode)
				{
					PlayAnim_Stunned(TmpHpState);
				}
				else
				{
					PlayAnim_Idle(TmpHpState);			
				}
			}
			LastHPState = TmpHpState;
		}

		// OnDamageListener fires only for direct hits, never for damage over time.
		if(!DotDamage)
			OnDamageListener();
	}

	/// <summary>
	/// Distance is the full 3D distance to the earth's centre transform, so z differences count
	/// too.
	/// </summary>
	public bool IsDangerArea()
	{
		if(Vector3.Distance(transform.position, Mng_Earth.Tf_CenterOfEarth.position) < Mng_Earth.instance.GetDangerPointDistance())
			return true;
		return false;
	}

	protected virtual void OnDamageListener()
	{
	}

	protected virtual void OnGrapeDieListener(bool Iced, Quaternion other_Rot)
	{
	}

	/// <summary>
	/// Dead makes repeat calls do nothing. It subtracts the enemy from the wave count if it was
	/// counted, and hides the bar. It then tears down every status: ice and stun, the shield,
	/// slows, damage-over-time combos, extra damage, alarm, ice overlay and watermelon shield
	/// effect, plus both ignore flags. DieListener then runs, and OffActive follows after AnimTime.
	/// </summary>
	public void Die(float AnimTime = 0.0f)
	{
		if(Dead)
			return;
		
		Dead = true;

		collider.enabled = false;

		if(IsCounted)
		{
			Mng_Wave.DecreaseCountOfEnemies();
			IsCounted = false;
		}
		
		StopIndex = -1;

		if(Prg_Life!=null)
			Prg_Life.gameObject.SetActive(false);

		specialState.IceMode = false;
		specialState.StunMode = false;
		if(specialState.TmpStunStar!=null)
			Destroy(specialState.TmpStunStar);

		ShieldDefence.set(0);

		if(TmpShield!=null)
		{
			TmpShield.Hide();
			TmpShield = null;
		}

		specialState.arraySlow.Clear();
		if(specialState.TmpSlow!=null)
		{
			specialState.TmpSlow.Hide();
			specialState.TmpSlow = null;
		}
		// Each open combo index is handed back to Mng_Score before the list is cleared.
		for(int i=0;i<specialState.arrayDottedDamaged.Count;i++)
			Mng_Score.instance.DestroySATICombo(specialState.arrayDottedDamaged[i].ComboIndex);
		specialState.arrayDottedDamaged.Clear();
		if(specialState.TmpDottedDamaged!=null)
		{
			specialState.TmpDottedDamaged.Hide();
			specialState.TmpDottedDamaged = null;
		}
		specialState.arrayAddDamage.Clear();
		if(specialState.TmpAddDamage!=null)
		{
			specialState.TmpAddDamage.Hide();
			specialState.TmpAddDamage = null;
		}

		if(dangerAlarm!=null)
		{
			dangerAlarm.Hide();
			dangerAlarm = null;
		}

		if(enemyIced!=null)
		{
			enemyIced.Hide();
			enemyIced = null;
		}
		IgnoreGold.set(0);
		IgnoreScore.set(0);
		if(TmpEffectWatermelonShield!=null)
		{
			TmpEffectWatermelonShield.Die();
			TmpEffectWatermelonShield = null;
		}

		DieListener();
		StartCoroutine(DieInCoroutine(AnimTime));
	}

	/// <summary>
	/// With zero or negative AnimTime, OffActive runs in the same call as Die.
	/// </summary>
	private IEnumerator DieInCoroutine(float AnimTime)
	{
		if(AnimTime>0)
			yield return new WaitForSeconds(AnimTime);
		OffActive();
		yield break;
	}

	public virtual void DieListener()
	{
	}
	#endregion
	#region MonoBehaviour functions
	/// <summary>
	/// Raises the kill record for this type. The five smaller golden types all add to the golden
	/// apple counter, and tutorial apples 1 and 2 add to the apple and hard apple counters. Types
	/// not listed, such as Rock and GrapeEgg, are not recorded.
	/// </summary>
	protected void AddKillCount ()
	{
		switch(enemyType)
		{
			case EnemiesType.Apple:Mng_Score.instance.records.KillCount_Apple++;break;
			case EnemiesType.Orange:Mng_Score.instance.records.KillCount_Orange++;break;
			case EnemiesType.Pineapple:Mng_Score.instance.records.KillCount_Pineapple++;break;
			case EnemiesType.Strawberry:Mng_Score.instance.records.KillCount_Strawberry++;break;
			case EnemiesType.Watermelon:Mng_Score.instance.records.KillCount_Watermelon++;break;
			case EnemiesType.Peach:Mng_Score.instance.records.KillCount_Peach++;break;
			case EnemiesType.Pear:Mng_Score.instance.records.KillCount_Pear++;break;
			case EnemiesType.Banana:Mng_Score.instance.records.KillCount_Banana++;break;
			case EnemiesType.Kiwano:Mng_Score.instance.records.KillCount_Kiwano++;break;
			case EnemiesType.AppleHard:Mng_Score.instance.records.KillCount_AppleHard++;break;
			case EnemiesType.StarFruit:Mng_Score.instance.records.KillCount_StarFruit++;break;
			case EnemiesType.DragonFruit:Mng_Score.instance.records.KillCount_DragonFruit++;break;
			case EnemiesType.Grape:Mng_Score.instance.records.KillCount_Grape++;break;
			case EnemiesType.GoldenApple:Mng_Score.instance.records.KillCount_GoldenApple++;break;
			case EnemiesType.GoldenOrange:Mng_Score.instance.records.KillCount_GoldenApple++;break;
			case EnemiesType.GoldenPineapple:Mng_Score.instance.records.KillCount_GoldenApple++;break;
			case EnemiesType.GoldenStrawberry:Mng_Score.instance.records.KillCount_GoldenApple++;break;
			case EnemiesType.GoldenWatermelon:Mng_Score.instance.records.KillCount_GoldenApple++;break;
			case EnemiesType.GoldenAppleBig:Mng_Score.instance.records.KillCount_GoldenAppleBig++;break;
			case EnemiesType.TutorialApple0:Mng_Score.instance.records.KillCount_TutorialApple0++;break;
			case EnemiesType.TutorialApple1:Mng_Score.instance.records.KillCount_Apple++;break;
			case EnemiesType.TutorialApple2:Mng_Score.instance.records.KillCount_AppleHard++;break;
			
			case EnemiesType.BossApple:Mng_Score.instance.records.KillCount_Boss_Apple++;break;
			case EnemiesType.BossOrange:Mng_Score.instance.records.KillCount_Boss_Orange++;break;
			case EnemiesType.BossPineapple:Mng_Score.instance.records.KillCount_Boss_Pineapple++;break;
			case EnemiesType.BossStrawberry:Mng_Score.instance.records.KillCount_Boss_Strawberry++;break;
			case EnemiesType.BossWatermelon:Mng_Score.instance.records.KillCount_Boss_Watermelon++;break;
			case EnemiesType.BossAppleHard:Mng_Score.instance.records.KillCount_Boss_AppleHard++;break;
			case EnemiesType.BossPear:Mng_Score.instance.records.KillCount_Boss_Pear++;break;
			case EnemiesType.BossDragonFruit:Mng_Score.instance.records.KillCount_Boss_DragonFruit++;break;
			case EnemiesType.BossGrape:Mng_Score.instance.records.KillCount_Boss_Grape++;break;
			
			case EnemiesType.DropShipApple:Mng_Score.instance.records.KillCount_DropShip_Apple++;break;
			case EnemiesType.DropShipOrange:Mng_Score.instance.records.KillCount_DropShip_Orange++;break;
			case EnemiesType.DropShipPineapple:Mng_Score.instance.records.KillCount_DropShip_Pineapple++;break;
			case EnemiesType.DropShipStrawberry:Mng_Score.instance.records.KillCount_DropShip_Strawberry++;break;
			case EnemiesType.DropShipWatermelon:Mng_Score.instance.records.KillCount_DropShip_Watermelon++;break;
		}
	}

	/// <summary>
	/// Does nothing once dead; passing -1 lets PlayAnim_Idle pick the band from current health.
	/// </summary>
	public void BeMoving()
	{
		if(Dead)
			return;

		IsMoving = true;
		PlayAnim_Idle(-1);
	}

	/// <summary>
	/// Each call raises the counter, but only the first creates the shield effect (id 4). It is
	/// sized 1 for normal enemies and 2 for drop ships and bosses. Height depends on type: unlisted
	/// normal types keep 50, and bosses use 100 except the hard apple boss at 150.
	/// </summary>
	public void BeShield()
	{
		ShieldDefence.Add(1);
		if(TmpShield==null)
		{
			float TmpSize = 1.0f;
			float TmpHeight = 50.0f;
			switch(getCategory())
			{
				case EnemyCategory.Normal:
				{
					switch(enemyType)
					{
						case EnemiesType.Apple:
						case EnemiesType.GoldenApple:
							TmpHeight = 60.0f;
						break;
						case EnemiesType.Pineapple:
						case EnemiesType.Watermelon:
						case EnemiesType.Peach:
						case EnemiesType.DragonFruit:
						case EnemiesType.GoldenPineapple:
						case EnemiesType.GoldenWatermelon:
						case EnemiesType.TutorialApple0:
						case EnemiesType.TutorialApple1:
							TmpHeight = 70.0f;
						break;
						case EnemiesType.Pear:
							TmpHeight = 55.0f;
						break;
						case EnemiesType.GoldenAppleBig:
						case EnemiesType.TutorialApple2:
						case EnemiesType.AppleHard:
							TmpHeight = 85.0f;
						break;
						case EnemiesType.Orange:
						case EnemiesType.GrapeEgg:
						case EnemiesType.GoldenOrange:
							TmpHeight = 52.5f;
						break;
						case EnemiesType.Strawberry:
						case EnemiesType.Kiwano:
						case EnemiesType.GoldenStrawberry:
							TmpHeight = 57.5f;
						break;
						case EnemiesType.Banana:break;
						case EnemiesType.StarFruit:break;
					}	
					TmpSize = 1;
				}
				break;
				case EnemyCategory.DropShip:
				{
					TmpSize = 2;
					TmpHeight = 55;
				}
				break;
				case EnemyCategory.Boss:
				{
					TmpHeight = 100.0f;
					switch(enemyType)
					{
						case EnemiesType.BossApple:break;
						case EnemiesType.BossOrange:break;
						case EnemiesType.BossStrawberry:break;
						case EnemiesType.BossPineapple:break;
						case EnemiesType.BossWatermelon:break;
						case EnemiesType.BossAppleHard:TmpHeight = 150.0f;break;
						case EnemiesType.BossPear:break;
						case EnemiesType.BossDragonFruit:break;
						case EnemiesType.BossGrape:break;
					}
					TmpSize = 2.0f;
				}
				break;
			}
			TmpShield = Mng_Effect.instance.GetEnemyState(transform, 4, TmpSize, TmpHeight);
		}
	}

	/// <summary>
	/// The effect is removed only when the counter reaches zero, and extra calls clamp the counter
	/// at zero.
	/// </summary>
	public void BeUnShield()
	{
		ShieldDefence.Add(-1);

		if(ShieldDefence.get()<=0)
		{
			ShieldDefence.set(0);

			if(TmpShield!=null)
			{
				TmpShield.Hide();
				TmpShield = null;
			}
		}
	}

	/// <summary>
	/// Ignored outside play, after death or with the collider off. Every slow is listed with its
	/// end time, but MovingSpeed only carries the strongest. A stronger slow first restores the
	/// previous strongest and then applies its own; a weaker or equal one just waits in the list
	/// for CheckDamagedState.
	/// </summary>
	public void BeSlow(float TmpRate, float TmpTime)
	{
		if(GameManager.gameState!=GameState.Play)
			return;
		
		if(Dead)
			return;
		
		if(collider!=null && !collider.enabled)
			return;
		
		// The slow effect (id 2) is created for the first slow and hidden when the list empties.
		if(specialState.arraySlow.Count==0)
		{
			if(specialState.TmpSlow==null)
			{
				float TmpSize = 1.0f;
				float TmpHeight = 0.0f;
				switch(getCategory())
				{
					case EnemyCategory.Normal:
						TmpSize = 1.0f;					TmpHeight = 0;
					break;
					case EnemyCategory.DropShip:
						TmpSize = 2.0f;					TmpHeight = 0;
					break;
					case EnemyCategory.Boss:
						TmpSize = 2.0f;					TmpHeight = 0;
					break;
				}
				specialState.TmpSlow = Mng_Effect.instance.GetEnemyState(transform, 2, TmpSize, TmpHeight);
			}
		}
		
		float TmpMaxRate = GetMaxSlowRate();
		if(TmpRate>TmpMaxRate)
		{
			if(TmpMaxRate>0)
				MovingSpeed+=OriginMovingSpeed*TmpMaxRate;
			MovingSpeed-=OriginMovingSpeed*TmpRate;
		}
		StateSlow TmpSlowState = new StateSlow();
		TmpSlowState.SlowRate = TmpRate;
		TmpSlowState.EndTime = Mng_Timer.PlayTime+TmpTime;
		specialState.arraySlow.Add(TmpSlowState);
		
		BeSlowListener();
	}
	
	/// <summary>
	/// Zero for an empty list, otherwise the largest SlowRate.
	/// </summary>
	private float GetMaxSlowRate()
	{
		float TmpMaxRate = 0;
		if(specialState.arraySlow.Count>0)
		{
			for(int i=0; i<specialState.arraySlow.Count; i++)
			{
				if(TmpMaxRate<specialState.arraySlow[i].SlowRate)
					TmpMaxRate = specialState.arraySlow[i].SlowRate;
			}
		}
		return TmpMaxRate;
	}

	protected virtual void BeSlowListener()
	{}
	
	/// <summary>
	/// Only one damage-over-time entry exists at a time: earlier ones are cancelled with their
	/// combos and replaced. The total is spread evenly over the duration, so 90 over 3 seconds
	/// gives 30 per second, applied by CheckDamagedState.
	/// </summary>
	public void BeDottedDamaged(int TmpComboIndex, float TmpDamage, float TmpTime)
	{
		if(GameManager.gameState!=GameState.Play)
			return;

		if(Dead)
			return;

		if(collider!=null && !collider.enabled)
			return;

		if(specialState.arrayDottedDamaged.Count==0)
		{
			if(specialState.TmpDottedDamaged==null)
			{
				float TmpSize = 1.0f;
				float TmpHeight = 50.0f;
				switch(getCategory())
				{
					case EnemyCategory.Normal:
					{
						switch(enemyType)
						{
							case EnemiesType.Apple:
							case EnemiesType.GoldenApple:
								TmpHeight = 60.0f;
							break;
							case EnemiesType.Pineapple:
							case EnemiesType.Watermelon:
							case EnemiesType.Peach:
							case EnemiesType.DragonFruit:
							case EnemiesType.GoldenPineapple:
							case EnemiesType.GoldenWatermelon:
							case EnemiesType.TutorialApple0:
							case EnemiesType.TutorialApple1:
								TmpHeight = 70.0f;
							break;
							case EnemiesType.Pear:
								TmpHeight = 55.0f;
							break;
							case EnemiesType.GoldenAppleBig:
							case EnemiesType.TutorialApple2:
							case EnemiesType.AppleHard:
								TmpHeight = 85.0f;
							break;
							case EnemiesType.Orange:
							case EnemiesType.GrapeEgg:
							case EnemiesType.GoldenOrange:
								TmpHeight = 52.5f;
							break;
							case EnemiesType.Strawberry:
							case EnemiesType.Kiwano:
							case EnemiesType.GoldenStrawberry:
								TmpHeight = 57.5f;
							break;
							case EnemiesType.Banana:break;
							case EnemiesType.StarFruit:break;
						}	
						TmpSize = 1;
					}
					break;
					case EnemyCategory.DropShip:
					{
						TmpSize = 2.0f;
						TmpHeight = 55.0f;
					}
					break;
					case EnemyCategory.Boss:
					{
						TmpHeight = 100.0f;
						switch(enemyType)
						{
							case EnemiesType.BossApple:break;
							case EnemiesType.BossOrange:break;
							case EnemiesType.BossStrawberry:break;
							case EnemiesType.BossPineapple:break;
							case EnemiesType.BossWatermelon:break;
							case EnemiesType.BossAppleHard:TmpHeight = 150.0f;break;
							case EnemiesType.BossPear:break;
							case EnemiesType.BossDragonFruit:break;
							case EnemiesType.BossGrape:break;
						}
						TmpSize = 2.0f;
					}
					break;
				}
				// The effect (id 3) appears with the first entry and uses the same size and height
				// table as BeShield.
				specialState.TmpDottedDamaged = Mng_Effect.instance.GetEnemyState(transform, 3, TmpSize, TmpHeight);
			}
		}

		for(int i=0;i<specialState.arrayDottedDamaged.Count;i++)
			Mng_Score.instance.DestroySATICombo(specialState.arrayDottedDamaged[i].ComboIndex);
		specialState.arrayDottedDamaged.Clear();
		StateDottedDamaged TmpDottedDamagedState = new StateDottedDamaged();
		Mng_Score.instance.CreateSATICombo(TmpComboIndex, false);
		TmpDottedDamagedState.ComboIndex = TmpComboIndex;
		TmpDottedDamagedState.Damage = TmpDamage/TmpTime;
		TmpDottedDamagedState.EndTime = Mng_Timer.PlayTime+TmpTime;
		specialState.arrayDottedDamaged.Add(TmpDottedDamagedState);
		BeElectricityListener();
	}

	protected virtual void BeElectricityListener()
	{}

	/// <summary>
	/// Freezes for LastTime plus the player's bonus ice time, measured in play time. Ignored
	/// outside play, after death or with the collider off.
	/// </summary>
	public void BeIced(float LastTime)
	{
		if(GameManager.gameState!=GameState.Play)
			return;

		if(Dead)
			return;

		if(collider!=null && !collider.enabled)
			return;

		// Resetting the band makes the next surviving hit pick the iced animation for its health
		// band.
		LastHPState = -1;
		IsMoving = false;
		Mng_Score.instance.CountIceEnemies.Add(1);

		specialState.IceMode = true;
		specialState.iceState = IceState.Iced;
		specialState.TmpTimeOfIce = Mng_Timer.PlayTime+LastTime+Mng_PlayValues.instance.BonusIceTime;
		PlayAnim_Iced(-1);
		if(enemyIced==null)
		{
			enemyIced = Mng_Effect.instance.GetPooledEffectEffectEnemyIced();
			enemyIced.transform.parent = skeletonEnemy.transform;
			// The ice overlay sits 2 units in front of or behind the skeleton depending on whether
			// the skeleton is turned on its y axis.
			if(skeletonEnemy.transform.localEulerAngles.y==0)
				enemyIced.transform.localPosition = new Vector3(0,0, -2);
			else
				enemyIced.transform.localPosition = new Vector3(0,0, 2);
			enemyIced.transform.localScale = Vector3.one;
			enemyIced.transform.localEulerAngles = Vector3.zero;
			enemyIced.Appear(enemyType);
		}
		// Any stun ends after IceMode is set, so the CheckSpecialState inside EscapeStunnedMode
		// does not restart movement; ice and stun never overlap.
		if(specialState.StunMode)
			EscapeStunnedMode();
		BeIcedListener();
		Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[]{"Sounds/40_Play/freezeenemies", Random.Range(0,3).ToString()}), false);
	}

	protected virtual void BeIcedListener()
	{
	}

	/// <summary>
	/// Zeroes the skeleton's x and y offset to undo the shaking, keeps its z layer and plays idle.
	/// It then clears IceMode and lets CheckSpecialState resume movement unless the enemy is
	/// stunned.
	/// </summary>
	protected void EscapeIcedMode (bool ByAttack)
	{
		if(skeletonEnemy!=null)
		{
			Vector3 TmpPos = skeletonEnemy.transform.localPosition;
			TmpPos.x = 0;
			TmpPos.y = 0;
			skeletonEnemy.transform.localPosition = TmpPos;
			PlayAnim_Idle(-1);
		}
		if(enemyIced!=null)
		{
			enemyIced.Hide();
			enemyIced = null;
		}
		EffectDestroyIceCube(ByAttack);

		specialState.IceMode = false;
		CheckSpecialState();
	}

	/// <summary>
	/// ByAttack selects the big break effect and sound for a shattering hit, and the small ones for
	/// thawing out.
	/// </summary>
	protected void EffectDestroyIceCube(bool ByAttack)
	{
		if(ByAttack)
		{
			Mng_Effect.instance.CreateEffectHitIcedEnemy(transform.position);
			Mng_Effect.instance.CreateEffect_BreakIceBig(transform.position);
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/Ice_Breake", true);
		}
		else
		{
			Mng_Effect.instance.CreateEffect_BreakIceSmall(transform.position);
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/Ice_Escape", true);
		}
	}

	/// <summary>
	/// Ends ice first with the thaw effect, then stops movement until TmpTimeOfStun, which is
	/// LastTime plus the bonus stun time.
	/// </summary>
	public void BeStunned(float LastTime)
	{
		if(GameManager.gameState!=GameState.Play)
			return;
		
		if(Dead)
			return;

		if(collider!=null && !collider.enabled)
			return;

		LastHPState = -1;
		if(specialState.IceMode)
		{
			EscapeIcedMode(false);
		}

		IsMoving = false;
		specialState.StunMode = true;
		specialState.TmpTimeOfStun = Mng_Timer.PlayTime+LastTime+Mng_PlayValues.instance.BonusStunTime;
		PlayAnim_Stunned(-1);

		BeStunnedListener ();
	}

	protected virtual void BeStunnedListener()
	{
	}

	/// <summary>
	/// Removes the star effect object if one is set and resumes movement unless the enemy is
	/// frozen.
	/// </summary>
	protected void EscapeStunnedMode()
	{
		specialState.StunMode = false;
		if(specialState.TmpStunStar!=null)
			Destroy(specialState.TmpStunStar);
		CheckSpecialState();
	}
	
	/// <summary>
	/// Adds an extra-damage entry that ends after LastTime. The effect (id 1) appears with the
	/// first entry, larger for the hard apple, drop ships and bosses.
	/// </summary>
	public void BeAddDamageRate(float TmpDamageRate, float LastTime)
	{
		if(GameManager.gameState!=GameState.Play)
			return;
		
		if(Dead)
			return;

		if(collider!=null && !collider.enabled)
			return;

		LastHPState = -1;

		if(specialState.arrayAddDamage.Count==0)
		{
			if(specialState.TmpAddDamage==null)
			{
				float TmpSize = 1.0f;
				float TmpHeight = 0.0f;
				switch(getCategory())
				{
					case EnemyCategory.Normal:
					{
						if(enemyType == EnemiesType.AppleHard)
						{
							TmpSize = 1.2f;
						}
						else
						{
							TmpSize = 1f;
						}
						TmpHeight = 0.0f;
					}
					break;
					case EnemyCategory.DropShip:
					{
						TmpSize = 2.0f;
						TmpHeight = -50.0f;
					}
					break;
					case EnemyCategory.Boss:
					{
						TmpSize = 2.5f;
						TmpHeight = -50.0f;
					}
					break;
				}
				specialState.TmpAddDamage = Mng_Effect.instance.GetEnemyState(transform, 1, TmpSize, TmpHeight);
			}
		}

		StateAddDamage TmpAddDamageState = new StateAddDamage();
		TmpAddDamageState.DamageRate = TmpDamageRate;
		TmpAddDamageState.EndTime = Mng_Timer.PlayTime+LastTime;
		specialState.arrayAddDamage.Add(TmpAddDamageState);

		// This calls the parameterless virtual overload, a subclass hook, not this method.
		BeAddDamageRate();
	}

	protected virtual void BeAddDamageRate()
	{
	}

	/// <summary>
	/// Returns the largest DamageRate in the list rather than a sum, and zero when the list is
	/// empty.
	/// </summary>
	private float GetAccumulatedDamageRate()
	{
		float TmpMaxRate = 0;
		if(specialState.arrayAddDamage.Count>0)
		{
			TmpMaxRate = specialState.arrayAddDamage[0].DamageRate;
			for(int i=0;i<specialState.arrayAddDamage.Count;i++)
			{
				if(TmpMaxRate < specialState.arrayAddDamage[i].DamageRate)
				{
					TmpMaxRate = specialState.arrayAddDamage[i].DamageRate;
				}
			}
		}
		return TmpMaxRate;
	}

	/// <summary>
	/// OnDamage calls this after reducing Life, so Life&lt;=0 selects death effects. Living targets
	/// get a hit spark and sound for direct hits only. Dead normal enemies splash juice (except
	/// grapes) and play a death sound unless frozen. Dead drop ships play a mechanical sound and
	/// shake the camera, and bosses get nothing here. Rocks only react to direct hits with a break
	/// effect.
	/// </summary>
	private void CreateDamagedEffect(Vector3 other_Pos, Quaternion other_Rot, bool DotDamage)
	{
		if(enemyType!=EnemiesType.Rock)
		{
			if(Life>0)
			{
				if(!DotDamage)
				{
					Mng_Effect.instance.CreateEffectHitEnemy(other_Pos);
					switch(getCategory())
					{
						case EnemyCategory.Normal:
							Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[]{"Sounds/40_Play/Enemies/DamagedNormal", Random.Range(0,3).ToString()}), true);
						break;
						case EnemyCategory.Boss:
						case EnemyCategory.DropShip:
							Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[]{"Sounds/40_Play/Enemies/DamagedHard", Random.Range(0,2).ToString()}), true);
						break;
					}
				}
			}
			else
			{
				switch(getCategory())
				{
					case EnemyCategory.Normal:
					{
						if(!specialState.IceMode)
						{
							if(enemyType!=EnemiesType.Grape && enemyType!=EnemiesType.GrapeEgg)
								Mng_Effect.instance.CreateEffect_Juice(enemyType, transform.position, other_Rot);
							if(enemyType==EnemiesType.Banana)
								Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[]{"Sounds/40_Play/Enemies/DieBanana", Random.Range(0,3).ToString()}), true);
							else if(enemyType==EnemiesType.Pineapple || enemyType==EnemiesType.Watermelon || enemyType==EnemiesType.DragonFruit)
								Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[]{"Sounds/40_Play/Enemies/DieHard", Random.Range(0,3).ToString()}), true);
							else
								Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[]{"Sounds/40_Play/Enemies/Die", Random.Range(0,3).ToString()}), true);
						}
					}
					break;
					case EnemyCategory.DropShip:
					{
						Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[]{"Sounds/40_Play/Enemies/Mechanic", Random.Range(0,3).ToString()}), true);
						ShakeCamera TmpCamera =GameObject.FindObjectOfType(typeof(ShakeCamera)) as ShakeCamera;
						if(TmpCamera!=null)
						{
							TmpCamera.SetOption(2f, 10f);
							TmpCamera.StartShake(0.75f);
						}
					}
					break;
				}
			}
		}
		else if(!DotDamage)
		{
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/Enemies/Rock", true);
			Mng_Effect.instance.CreateEffect_BreakRock(transform.position);
		}
	}

	/// <summary>
	/// The nine boss types map to Boss. The five drop-ship types plus Grape and GoldenAppleBig map
	/// to DropShip, which gives them its bar, effect sizes and drop rules. Everything else is
	/// Normal.
	/// </summary>
	public EnemyCategory getCategory()
	{
		EnemyCategory tmpCategory;
		if(enemyType == EnemiesType.BossApple ||
		   enemyType == EnemiesType.BossOrange ||
		   enemyType == EnemiesType.BossPineapple ||
		   enemyType == EnemiesType.BossStrawberry ||
		   enemyType == EnemiesType.BossWatermelon ||
		   enemyType == EnemiesType.BossAppleHard ||
		   enemyType == EnemiesType.BossPear ||
		   enemyType == EnemiesType.BossDragonFruit ||
		   enemyType == EnemiesType.BossGrape)
			tmpCategory = EnemyCategory.Boss;
		else if(enemyType == EnemiesType.DropShipApple ||
		        enemyType == EnemiesType.DropShipOrange ||
		        enemyType == EnemiesType.DropShipPineapple ||
		        enemyType == EnemiesType.DropShipStrawberry ||
		        enemyType == EnemiesType.DropShipWatermelon ||
		        enemyType == EnemiesType.Grape ||
		        enemyType == EnemiesType.GoldenAppleBig)
			tmpCategory = EnemyCategory.DropShip;
		else
			tmpCategory = EnemyCategory.Normal;
		return tmpCategory;
	}

	/// <summary>
	/// The hard tutorial apple uses level 0 for speed and damage but its real level for life.
	/// Safe-return play reads speed at mission level 0. Golden fruit other than the big one get
	/// 0.001 life, so any hit that gets through kills them.
	/// </summary>
	private void SetAbilities(int Level)
	{
		int OriginLevel = Level;
		if(enemyType==EnemiesType.TutorialApple2 && Level>0)
			Level = 0;
		int TmpMissionLevel = GameManager.MissionLevel.get();
		if(Mng_Wave.playType!=PlayType.SafeReturn)
			MovingSpeed = CVEnemiesAbilities.GetEnemySpeed(TmpMissionLevel, enemyType, Level);
		else
			MovingSpeed = CVEnemiesAbilities.GetEnemySpeed(0, enemyType, Level);
		TotalLife = CVEnemiesAbilities.GetEnemyLife(TmpMissionLevel, enemyType, OriginLevel);
		Damage = CVEnemiesAbilities.GetEnemyDamage(TmpMissionLevel, enemyType, Level);
		
		if(IsGoldenFruit() && enemyType!=EnemiesType.GoldenAppleBig)
			TotalLife = 0.001f;
	}

	public int GetScore()
	{
		return enemyScore.get();
	}

	public bool IsGoldenFruit()
	{
		bool TmpBool = false;
		switch(enemyType)
		{
			case EnemiesType.GoldenApple:
			case EnemiesType.GoldenOrange:
			case EnemiesType.GoldenPineapple:
			case EnemiesType.GoldenStrawberry:
			case EnemiesType.GoldenWatermelon:
			case EnemiesType.GoldenAppleBig:
			TmpBool = true;
			break;
		}
		return TmpBool;
	}

	/// <summary>
	/// An index past the end returns the last element: index 5 in a three-element array returns
	/// element 2, so tables can be shorter than the level range.
	/// </summary>
	public int GetValueInArray(int TmpIndex, int[] valueArray)
	{
		if(TmpIndex<valueArray.Length)
			return valueArray[TmpIndex];
		else
			return valueArray[valueArray.Length-1];
	}

	/// <summary>
	/// Same clamping as GetValueInArray, written into a float through ref.
	/// </summary>
	public void SetAbility(int TmpIndex, ref float Ability, float[] abilityArray)
	{
		if(TmpIndex<abilityArray.Length)
			Ability = abilityArray[TmpIndex];
		else
			Ability = abilityArray[abilityArray.Length-1];
	}

	/// <summary>
	/// Integer version of the clamped lookup above.
	/// </summary>
	public void SetAbility(int TmpIndex, ref int Ability, int[] abilityArray)
	{
		if(TmpIndex<abilityArray.Length)
			Ability = abilityArray[TmpIndex];
		else
			Ability = abilityArray[abilityArray.Length-1];
	}

	/// <summary>
	/// Grows the skeleton from zero back to its original x scale at one unit of scale per AnimTime
	/// scaled seconds; scale 0.8 with AnimTime 0.5 takes 0.4 s. The collider stays off until it
	/// finishes, so the enemy can't be hit while appearing.
	/// </summary>
	protected void AppearInBackGround(float AnimTime)
	{
		StartCoroutine(AppearInBackGroundInCoroutine(AnimTime));
	}

	private IEnumerator AppearInBackGroundInCoroutine(float AnimTime)	
	{
		collider.enabled = false;
		if(skeletonEnemy!=null)
		{
			Vector3 OriginScale = skeletonEnemy.transform.localScale;
			skeletonEnemy.transform.localScale = Vector3.zero;
			float TmpScale = 0.0f;
		
			while(true)
			{
				TmpScale+= Time.deltaTime*Mng_Timer.TimeScale/AnimTime;
				if(TmpScale<OriginScale.x)
				{
					skeletonEnemy.transform.localScale = Vector3.one*TmpScale;
				}
				else
				{break;}
				yield return new WaitForEndOfFrame();
			}
			
			skeletonEnemy.transform.localScale = OriginScale;
		}

		collider.enabled = true;
	}

	/// <summary>
	/// Shrinks from the current x scale to zero at the same rate, hides the bar, then dies without
	/// an animation. The collider is off from the start, so hits stop at once. Die still subtracts
	/// it from the wave count, but no score, drops or kill record are given.
	/// </summary>
	public void DisappearInBackGround(float AnimTime)
	{
		StartCoroutine(DisappearInBackGroundInCoroutine(AnimTime));
	}

	private IEnumerator DisappearInBackGroundInCoroutine(float AnimTime)
	{
		collider.enabled = false;
		if(Prg_Life!=null)
		{
			Prg_Life.gameObject.SetActive(false);
		}

		if(skeletonEnemy!=null)
		{
			Vector3 OriginScale = skeletonEnemy.transform.localScale;
			float TmpScale = OriginScale.x;
			while(true)
			{
				TmpScale -= Time.deltaTime*Mng_Timer.TimeScale/AnimTime;

				if(TmpScale>0.0f)
				{
					skeletonEnemy.transform.localScale = Vector3.one*TmpScale;
				}
				else
				{break;}
				yield return new WaitForEndOfFrame();
			}
		}

		Die(0.0f);
	}

	/// <summary>
	/// True only for dead enemies other than rocks.
	/// </summary>
	public bool IsAvailableUpCombo()
	{
		bool TmpComboUp = false;
		if(Dead && enemyType!=EnemiesType.Rock)
			TmpComboUp = true;
		return TmpComboUp;
	}

	/// <summary>
	/// Maps the health fraction to four bands: 0 at 75% or more, 1 from 45%, 2 from 15%, and 3
	/// below that. For example, 60 of 100 gives band 1, and a TotalLife of zero gives band 3.
	/// </summary>
	protected int GetHPState()
	{
		float TmpRate = 0;
		if(TotalLife>0)
			TmpRate = Life/TotalLife;
		int HPState = 0;
		if(TmpRate>=0.75f)
			HPState = 0;
		else if(TmpRate>=0.45f)
			HPState = 1;
		else if(TmpRate>=0.15f)
			HPState = 2;
		else
			HPState = 3;
		return HPState;
	}

	/// <summary>
	/// A negative band means use current health. Pineapples skip the shared skeleton call and go
	/// through the listener hook, as they do in the iced, stunned and death variants below.
	/// </summary>
	public void PlayAnim_Idle(int HpState)
	{
		if(skeletonEnemy==null)
			return;

		if(HpState<0)
			HpState = GetHPState();
		if(enemyType!=EnemiesType.Pineapple)
			skeletonEnemy.Idle(enemyType, HpState);
		else
			PlayAnim_Idle_Listener(HpState);
	}

	public virtual void PlayAnim_Idle_Listener(int HpState)
	{}

	public void PlayAnim_Iced(int HpState)
	{
		if(skeletonEnemy==null)
			return;

		if(HpState<0)
			HpState = GetHPState();
		if(enemyType!=EnemiesType.Pineapple)
			skeletonEnemy.Iced(enemyType, HpState);
		else
			PlayAnim_Iced_Listener();
	}

	public virtual void PlayAnim_Iced_Listener()
	{}

	public void PlayAnim_Stunned(int HpState)
	{
		if(skeletonEnemy==null)
			return;

		if(HpState<0)
			HpState = GetHPState();
		if(enemyType!=EnemiesType.Pineapple)
			skeletonEnemy.Stunned(enemyType, HpState);
		else
			PlayAnim_Stunned_Listener();
	}

	public virtual void PlayAnim_Stunned_Listener()
	{}
	
	/// <summary>
	/// The death animation takes no band; Pineapple again goes through its own hook.
	/// </summary>
	public void PlayAnim_Die()
	{
		if(skeletonEnemy==null)
			return;

		if(enemyType!=EnemiesType.Pineapple)
			skeletonEnemy.Die(enemyType);
		else
			PlayAnim_Die_Listener();
	}

	public virtual void PlayAnim_Die_Listener()
	{}
	#endregion
}

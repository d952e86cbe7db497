using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes the play's effects: the one-shot effects of hits, juice, broken ice and rock and spawns
/// (each an object at its place for a second), the state marks and alarms on enemies (pooled:
/// a hidden one is used again), the shield flash of a blocked hit, the dragon fruit's missiles
/// (pooled) and the weather sound.
/// </summary>
public class Mng_Effect : MonoBehaviour
{
	public Effect_DangerAlarm		Pf_EffectDangerAlarm;
	public Effect_EnemyIced			Pf_EffectEnemyIced;
	public SkeletonEnemyState[]		Pf_EnemyStates;			// GetEnemyState 1: 추가 데미지, 2: 슬로우, 3: 전기 데미지, 4: 실드 
	public SkeletonEffectParent		Pf_EffectShield;
	public AudioSource				AS_Weather;				// 날씨 배경음 
	public EnemyMissile				Pf_EnemyMissile;
	
	public float EffectTime = 1.0f;							// 한 번 보이는 이펙트의 시간 
	
	private List<Effect_DangerAlarm>	listDangerAlarm	= new List<Effect_DangerAlarm>();
	private List<Effect_EnemyIced>		listEnemyIced	= new List<Effect_EnemyIced>();
	private List<EnemyMissile>			listMissile		= new List<EnemyMissile>();
	private List<SkeletonEnemyState>[]	listEnemyStates;
	
	private static Mng_Effect s_Instance = null;
	public static Mng_Effect instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Effect)) as Mng_Effect;
			}
			return s_Instance;
		}
	}
	
	void Awake()
	{
		listEnemyStates = new List<SkeletonEnemyState>[Pf_EnemyStates.Length];
		for(int i = 0 ; i < listEnemyStates.Length ; ++ i)
		{
			listEnemyStates[i] = new List<SkeletonEnemyState>();
		}
	}
	
	#region One-shot effects
	private void CreateEffect(string EffectName, Vector3 Pos, Quaternion Rot)
	{
		GameObject Effect = new GameObject(EffectName);
		Effect.transform.position = Pos;
		Effect.transform.rotation = Rot;
		Destroy(Effect, EffectTime);
	}
	
	public void CreateEffectHitEarth(Vector3 Pos)						{ CreateEffect("Effect_HitEarth", Pos, Quaternion.identity); }
	public void CreateEffectHitEnemy(Vector3 Pos)						{ CreateEffect("Effect_HitEnemy", Pos, Quaternion.identity); }
	public void CreateEffectHitIcedEnemy(Vector3 Pos)					{ CreateEffect("Effect_HitIcedEnemy", Pos, Quaternion.identity); }
	public void CreateEffectDangerousJuice(Vector3 Pos)					{ CreateEffect("Effect_DangerousJuice", Pos, Quaternion.identity); }
	public void CreateEffect_BreakIceBig(Vector3 Pos)					{ CreateEffect("Effect_BreakIceBig", Pos, Quaternion.identity); }
	public void CreateEffect_BreakIceSmall(Vector3 Pos)					{ CreateEffect("Effect_BreakIceSmall", Pos, Quaternion.identity); }
	public void CreateEffect_BreakRock(Vector3 Pos)						{ CreateEffect("Effect_BreakRock", Pos, Quaternion.identity); }
	public void CreateEffectSpawnEnemy(EnemiesType enemyType, Vector3 Pos)	{ CreateEffect("Effect_Spawn" + enemyType, Pos, Quaternion.identity); }
	public void CreateEffect_Juice(EnemiesType enemyType, Vector3 Pos, Quaternion Rot)	{ CreateEffect("Effect_Juice" + enemyType, Pos, Rot); }
	public void CreateEffect_GrapeJuice(GrapeType grapeType, Vector3 Pos, Quaternion Rot)	{ CreateEffect("Effect_GrapeJuice", Pos, Rot); }
	#endregion
	
	#region Pooled effects
	/// <summary>
	/// A missile that an enemy fires at the earth, from the pool.
	/// </summary>
	public void SpawnMissile(EnemiesType enemyType, float Damage, Vector3 Pos)
	{
		GetPooled(listMissile, Pf_EnemyMissile).Init(Pos, Damage);
	}

	/// <summary>
	/// A hidden alarm is used again, else a new one is made; the caller places it and calls Appear.
	/// </summary>
	public Effect_DangerAlarm GetPooledEffectEffectDangerAlram()
	{
		return GetPooled(listDangerAlarm, Pf_EffectDangerAlarm);
	}
	
	public Effect_EnemyIced GetPooledEffectEffectEnemyIced()
	{
		return GetPooled(listEnemyIced, Pf_EffectEnemyIced);
	}
	
	private T GetPooled<T>(List<T> Pool, T Prefab) where T : Component
	{
		for(int i = 0 ; i < Pool.Count ; ++ i)
		{
			if(Pool[i] != null && !Pool[i].gameObject.activeSelf)
				return Pool[i];
		}
		T Effect = (T)Instantiate(Prefab);
		Effect.gameObject.SetActive(false);
		Pool.Add(Effect);
		return Effect;
	}
	
	/// <summary>
	/// The state mark of kind Index (1 to 4) on the enemy, Size times its size and Height above it.
	/// </summary>
	public SkeletonEnemyState GetEnemyState(Transform Tf_Enemy, int Index, float Size, float Height)
	{
		SkeletonEnemyState State = GetPooled(listEnemyStates[Index - 1], Pf_EnemyStates[Index - 1]);
		State.transform.parent			= Tf_Enemy;
		State.transform.localPosition	= new Vector3(0f, Height, -1f);
		State.transform.localScale		= Vector3.one * Size;
		State.transform.localEulerAngles= Vector3.zero;
		State.gameObject.SetActive(true);
		return State;
	}
	
	/// <summary>
	/// The flash of a blocked hit on the side it came from.
	/// </summary>
	public SkeletonEffectParent CreateEffectShield(Transform Tf_Enemy, ShieldDirection Direction)
	{
		float Angle = 0f;
		switch(Direction)
		{
		case ShieldDirection.Left	: Angle = -90f;	break;
		case ShieldDirection.Right	: Angle = 90f;	break;
		}
		SkeletonEffectParent Effect = (SkeletonEffectParent)Instantiate(Pf_EffectShield, Tf_Enemy.position, Quaternion.Euler(0f, 0f, Angle));
		Effect.transform.parent = Tf_Enemy;
		return Effect;
	}
	
	#endregion
	
	/// <summary>
	/// The weather sound follows the sound setting.
	/// </summary>
	public void PlayWeatherBGM()
	{
		if(Setting.isSound)
			AS_Weather.Play();
		else
			AS_Weather.Stop();
	}
}

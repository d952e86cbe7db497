/*
 * Data holders for an enemy's status effects: ice and stun flags with their timers, a saved
 * position and a star object, plus lists of timed slow, damage-over-time and extra-damage entries.
 * Each entry carries its own EndTime.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Only this container is marked Serializable; the entry classes below are not.
/// </summary>
[System.Serializable]
public class SpecialState {
  public bool IceMode;
  public IceState iceState;
  public float TmpTimeOfIce;
  public Vector3 OriginPosOfIced;

  public bool StunMode;
  public GameObject TmpStunStar;
  public float TmpTimeOfStun;

  public SkeletonEnemyState TmpSlow;
  public List<StateSlow> arraySlow = new List<StateSlow>();

  public SkeletonEnemyState TmpDottedDamaged;
  public List<StateDottedDamaged> arrayDottedDamaged = new List<StateDottedDamaged>();

  public SkeletonEnemyState TmpAddDamage;
  public List<StateAddDamage> arrayAddDamage = new List<StateAddDamage>();
}
public class StateSlow
{
  public float SlowRate;
  public float EndTime;
}
public class StateDottedDamaged
{
  public int ComboIndex;
  public float Damage;
  public float EndTime;
}
public class StateAddDamage
{
  public float DamageRate;
  public float EndTime;
}

/*
 * A pineapple that hops through a queue of waypoints, pausing DelayTime at each, then heads for
 * the earth's center once the queue is empty. CreatePos or CopyMovingPos fills MovingPos and sets
 * OnInit, and FindNextTargetPos pops the next point. FixedUpdate switches between travel and the
 * timed pause. Fewer remaining waypoints raise the angry state used by its animations.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemies_Pineapple : EnemiesBaseAI
{
  public List<Vector3> MovingPos = new List<Vector3>();

  public bool IsStop = false;
  public Vector3 TargetPos = Vector3.zero;

  public float NextMovingTime = 0;
  public float DelayTime = 0;
  public int GroupIndex = 0;

  public bool OnInit = false;

  // Use this for initialization
  public override void InitListener()
  {// override
    IsStop = false;
    TargetPos = Vector3.zero;
  }
  public void SetGroupIndex(int TmpGroupIndex)
  {
    GroupIndex = TmpGroupIndex;
  }

  /// <summary>
  /// Caps MovingCount to a given path, maps each normalized point to screen-centered pixels, and
  /// takes every point from the spawner when listPath is null. When IsFindNextTargetPos is false,
  /// the pineapple keeps heading for its current TargetPos until arriving there pops the first
  /// waypoint.
  /// </summary>
  public void CreatePos(int MovingCount, List<Vector2> listPath, float TmpDelayTime, bool IsFindNextTargetPos)
  {
    DelayTime = TmpDelayTime;
    MovingPos.Clear();
    if ((listPath != null) && (MovingCount > listPath.Count))
    {
      MovingCount = listPath.Count;
    }
    for (int i = 0; i < MovingCount; ++i)
    {
      Vector3 tmpV3;
      if((listPath != null) && ( i < listPath.Count))
      {
        tmpV3 = new Vector3((listPath[i].x - 0.5f) * Screen.width, (listPath[i].y - 0.5f) * Screen.height, 0);
      }
      else
      {
        tmpV3 = Spawner_Enemies.instance.GetPineappleNextPos(transform.position);
      }
      MovingPos.Add(tmpV3);
    }
    OnInit = true;
    if (IsFindNextTargetPos)
    {
      FindNextTargetPos();
    }
  } 
  /// <summary>
  /// Shifts each copied waypoint by relativePos. An empty source list sends the pineapple straight
  /// toward the earth's center.
  /// </summary>
  public void CopyMovingPos(List<Vector3> TmpMovingPos, float TmpDelayTime, Vector3 relativePos)
  {
    DelayTime = TmpDelayTime;
    MovingPos.Clear();
    for (int i = 0; i < TmpMovingPos.Count; ++i)
    {
      MovingPos.Add(TmpMovingPos[i] + relativePos);
    }

    OnInit = true;
    FindNextTargetPos();
  }

  void FixedUpdate()
  {// editor
    if (!collider.enabled)
      return;

    if (IsMoving)
    {
      if (!IsStop)
      {
        SetMovingDirection(TargetPos);
        MoveToTargetPos();
        // Arrival within 25 scaled units starts a pause. When PlayTime passes NextMovingTime,
        // FindNextTargetPos picks the next point.
        if (Vector3.Distance(TfMy.position, TargetPos) < 25f * Mng_Resolution.ScreenRate)
        {
          IsStop = true;
          NextMovingTime = Mng_Timer.PlayTime + DelayTime;
          PlayAnim_Idle(-1);
        }
      }
      else
      {
        if (Mng_Timer.PlayTime > NextMovingTime)
        {
          FindNextTargetPos();
        }
      }
    }
    else
    {
      WaitInAttack();
    }

    CheckDamagedState();
  }

  /// <summary>
  /// Unlike the dragon fruit, an empty queue sends the pineapple to the earth's center instead of
  /// killing it.
  /// </summary>
  public void FindNextTargetPos()
  {
    if (MovingPos.Count <= 0)
    {
      TargetPos = Mng_Earth.Tf_CenterOfEarth.position;
    }
    else
    {
      TargetPos = MovingPos[0];
      MovingPos.RemoveAt(0);
    }
    SetMovingDirection(TargetPos);
    IsStop = false;

    Mng_Audios.instance.OneShotAudio("Sounds/40_Play/PineappleMove", true);
  }
  
  /// <summary>
  /// Gives 2 with no waypoints left, 1 with one, and 0 with two or more.
  /// </summary>
  int GetCurrentAngryState()
  {
    int tmpAngryState = 0;
    if (MovingPos.Count <= 0)
      tmpAngryState = 2;
    else if (MovingPos.Count == 1)
      tmpAngryState = 1;

    return tmpAngryState;
  }
  
  /// <summary>
  /// Until a path has been built, idle uses anger 0. The other animation listeners read the queue
  /// directly.
  /// </summary>
  public override void PlayAnim_Idle_Listener(int HPState)
  {
    int CurrentAngryState = 0;
    if (OnInit)
    {
      CurrentAngryState = GetCurrentAngryState();
    }
      
    skeletonEnemy.Idle(enemyType, HPState, CurrentAngryState);
  }
  public override void PlayAnim_Iced_Listener()
  {
    skeletonEnemy.Iced(enemyType, GetHPState(), GetCurrentAngryState());
  }
  public override void PlayAnim_Stunned_Listener()
  {
    skeletonEnemy.Stunned(enemyType, GetHPState(), GetCurrentAngryState());
  }
  public override void PlayAnim_Die_Listener()
  {
    skeletonEnemy.Die(enemyType, GetCurrentAngryState());
  }

  /// <summary>
  /// Clearing the queue makes later anger lookups return 2 until a new path is built.
  /// </summary>
  public override void DieListener()
  {// override
    OnInit = false;

    MovingPos.Clear();
  }
}

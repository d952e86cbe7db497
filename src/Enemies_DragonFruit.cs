/*
 * A dragon fruit that walks a queue of waypoints and fires a burst of missiles at each stop.
 * CreatePos or CopyMovingPos fills MovingPos and sets OnInit, and FindNextTargetPos pops the head
 * into TargetPos. FixedUpdate switches between travel and a two-phase shot timer driven by
 * ShotState and NextFireTime. If the queue is empty on arrival, the fruit kills itself, and the
 * count of remaining waypoints picks its angry animation state.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemies_DragonFruit : EnemiesBaseAI
{
  public List<Vector3> MovingPos = new List<Vector3>();

  public bool IsStop = false;
  public Vector3 TargetPos = Vector3.zero;

  public float NextMovingTime = 0;
  public float DelayTime = 0;
  public int GroupIndex = 0;

  // Use this for initialization
  public bool OnInit = false;

  int ShotCount = 0;
  /// <summary>
  /// Phase 0 waits for NextFireTime and then fires. Phase 1 waits out the delay after a shot before
  /// the next shot or the move on.
  /// </summary>
  int ShotState = 0;
  float NextFireTime = 0;
  public override void InitListener()
  {// override
    ShotCount = 0;
    IsStop = false;
    TargetPos = Vector3.zero;

    Mng_AudioVoice.instance.PlayEnemiesIdle(EnemiesType.DragonFruit);
  }
  public void SetGroupIndex(int TmpGroupIndex)
  {
    GroupIndex = TmpGroupIndex;
  }

  /// <summary>
  /// Caps MovingCount to the path length when a path is given, so 5 with a 3-point path gives 3.
  /// Each normalized path point maps to pixels centered on the screen, so (0.75, 0.5) on a
  /// 1920x1080 screen becomes (480, 0, 0).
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
      if ((listPath != null) && (i < listPath.Count))
      {
        tmpV3 = new Vector3((listPath[i].x - 0.5f) * Screen.width, (listPath[i].y - 0.5f) * Screen.height, 0);
      }
      else
      {
        // After the cap, this branch only runs when listPath is null, and then every point comes
        // from the spawner, based on the current position.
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
  /// Copies a waypoint list shifted by relativePos, so (100, 0, 0) plus (-50, 20, 0) gives (50, 20,
  /// 0), and starts moving at once. An empty source list makes FindNextTargetPos kill the fruit
  /// right away.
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
        // Re-aims every step, so the heading is always measured from the current position.
        SetMovingDirection(TargetPos);
        MoveToTargetPos();
        // Arrival means within 25 units scaled by ScreenRate. With waypoints still queued, the
        // fruit stops to fire. With none left, it dies at this final point without firing.
        if (Vector3.Distance(TfMy.position, TargetPos) < 25f * Mng_Resolution.ScreenRate)
        {
          if (MovingPos.Count > 0)
          {
            IsStop = true;
            PlayAnim_Idle(-1);

            ShotCount = 0;
            ShotState = 0;
            // The first shot of a burst waits for the starting delay.
            NextFireTime = Mng_Timer.PlayTime + CVEnemiesAbilities.StartingDelayOfDragonFruit;
          }
          else
          {
            Die();// killself
            return;
          }        
        }
      }
      else
      {
        if (ShotState == 0)
        {
          if (Mng_Timer.PlayTime >= NextFireTime)
          {
            ShotState = 1;

            ShotCount++;

            Mng_Effect.instance.SpawnMissile(EnemiesType.DragonFruit, Damage, transform.position);
            skeletonEnemy.FireMissile(EnemiesType.DragonFruit, GetHPState());

            // With FireCountOfDragonFruit 3, the timeline runs: starting delay, shot, interval,
            // shot, interval, shot, ending delay. Phase 1 then sends the fruit to its next
            // waypoint.
            if (ShotCount < CVEnemiesAbilities.FireCountOfDragonFruit)
            {
              NextFireTime = Mng_Timer.PlayTime + CVEnemiesAbilities.IntervalDelayOfDragonFruit;
            }
            else
            {
              NextFireTime = Mng_Timer.PlayTime + CVEnemiesAbilities.EndingDelayOfDragonFruit;
            }
            // The integer Random.Range excludes its maximum, so the clip suffix is 0, 1 or 2.
            Mng_Audios.instance.OneShotAudio("Sounds/Voice/Enemies/DragonFruit/dragon_missile_" + Random.Range(0, 3).ToString(), true);
          }
        }
        else
        {
          // Phase 1 only moves on after the last shot of the burst; otherwise it returns to phase
          // 0 for the next shot.
          if (Mng_Timer.PlayTime >= NextFireTime)
          {
            ShotState = 0;

            if (ShotCount >= CVEnemiesAbilities.FireCountOfDragonFruit)
            {
              FindNextTargetPos();
            }
          }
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
  /// Called from CreatePos, CopyMovingPos and the end of a burst. It consumes the queue from the
  /// front and dies when the queue is empty.
  /// </summary>
  public void FindNextTargetPos()
  {
    if (MovingPos.Count <= 0)
    {
      Die();// killself
      return;
    }

    TargetPos = MovingPos[0];
    MovingPos.RemoveAt(0);
    SetMovingDirection(TargetPos);
    IsStop = false;

    Mng_Audios.instance.OneShotAudio("Sounds/40_Play/PineappleMove", true);
  }

  /// <summary>
  /// Maps remaining waypoints to anger: none gives 2, one gives 1, and two or more, such as 3, give
  /// 0.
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
  /// Before CreatePos or CopyMovingPos sets OnInit, idle uses anger 0. The iced, stunned and die
  /// listeners read the queue without this check.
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
  /// Clearing the queue means GetCurrentAngryState reports 2 until a new path is built.
  /// </summary>
  public override void DieListener()
  {// override
    OnInit = false;

    MovingPos.Clear();
  }
}

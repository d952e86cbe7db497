/*
 * A grape egg that flies invincibly from its spawn point toward a target, then parks. Only after
 * GoToEarth does it become vulnerable and head for the earth's center. SetTargetPos must run
 * first, because it sets the target, speed and invincibility, and MovingState tracks the phase.
 */
using UnityEngine;

public class Enemies_GrapeEgg : EnemiesBaseAI
{
  GrapeType grapeType;
  // 0 : Move to TargetPos
  // 1 : Stop to TargetPos
  // 2 : Move to Earth
  public int MovingState = 0;
  Vector3 SpawnPos;
  Vector3 TargetPos;
  float Distance;

  float SpeedOfGrapeEggGoToTargetPos;

  public void SetTargetPos(GrapeType TmpGrapeType, Vector3 TmpSpawnPos, Vector3 TmpTargetPos)
  {
    grapeType = TmpGrapeType;
    MovingState = 0;
    SpawnPos = TmpSpawnPos;
    TargetPos = TmpTargetPos;

    // The speed is scaled by ScreenRate once, here, and reused every step.
    SpeedOfGrapeEggGoToTargetPos = CVEnemiesAbilities.SpeedOfGrapeEggGoToTargetPos * Mng_Resolution.ScreenRate;

    Distance = Vector3.Distance(TmpSpawnPos, TmpTargetPos);
    SetMovingDirection(TargetPos);

    SetInvincible(true);
  }

  public void GoToEarth()
  {
    TargetPos = Mng_Earth.Tf_CenterOfEarth.position;
    MovingState = 2;

    SetInvincible(false);
  }

  void FixedUpdate()
  {// editor
    if (collider.enabled)
    {
      if (IsMoving)
      {
        if (MovingState == 0)
        {
          // Parks once the egg is farther from spawn than the spawn-to-target distance; for points
          // 100 apart, that is the first step past 100. The translate below still runs on that
          // step. While parked (state 1) the egg does nothing until GoToEarth.
          if (Vector3.Distance(transform.position, SpawnPos) > Distance)
          {
            MovingState = 1;
          }

          SetMovingDirection(TargetPos);
          TfMy.Translate(MovingDirection * Time.deltaTime * SpeedOfGrapeEggGoToTargetPos * Mng_Timer.TimeScale, Space.World);
          

          CheckDangerAlarm();
        }
        else if (MovingState == 1)
        {
        }
        else
        {
          // The move to earth uses the base MoveToTargetPos instead of the fixed egg speed.
          SetMovingDirection(TargetPos);
          MoveToTargetPos();
        }
      }
      else
      {
        WaitInAttack();
      }
      
      CheckDamagedState();
    }
	}
  /// <summary>
  /// Like the grape, an iced death leaves no juice, but an egg spawns no further eggs.
  /// </summary>
  protected override void OnGrapeDieListener(bool Iced, Quaternion other_Rot)
  {
    if (!Iced)
    {
      Mng_Effect.instance.CreateEffect_GrapeJuice(grapeType, transform.position, other_Rot);
    }
  }
}

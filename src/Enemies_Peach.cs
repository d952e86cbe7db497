/*
 * A peach that moves like the apple, toward the earth's center or its mirrored x position, while
 * switching between visible and hidden phases on a timer. SetValuables sets the first switch after
 * a start delay, and Hide and Appear each schedule the next one. A hidden peach is half
 * transparent and invincible. If it reaches the danger area while hidden, it reappears for good
 * because the timer is disabled with -1.
 */
using UnityEngine;

public class Enemies_Peach : EnemiesBaseAI
{
  public bool IsHorizontal = false;

  bool IsHidden = false;
  float NextTimeToChangeMode = 0;
  float HideTime;
  float AppearTime;

  // Use this for initialization
  public void SetValuables(float StartDelay, float TmpHideTime, float TmpAppearTime)
  {
    IsHidden = false;
    NextTimeToChangeMode = Mng_Timer.PlayTime + StartDelay;
    FADebug.Log("SetValuables : " + NextTimeToChangeMode);
    HideTime = TmpHideTime;
    AppearTime = TmpAppearTime;
  }
  public override void InitListener()
  {// override
    Vector3 tmpV3 = Mng_Earth.Tf_CenterOfEarth.position;

    if (IsHorizontal)
    {
      // Can't use local value
      tmpV3 = transform.position;
      tmpV3.x *= -1;
    }
    SetMovingDirection(tmpV3);
  }

  void FixedUpdate()
  {// editor
    if (collider.enabled)
    {
      // A negative time turns the switching off. With the default 0 and no SetValuables call, the
      // first step already hides the peach.
      if (NextTimeToChangeMode >= 0)
      {
        if (Mng_Timer.PlayTime >= NextTimeToChangeMode)
        {
          if (!IsHidden)
          {
            Hide();
          }
          else
          {
            Appear();
          }
        }
        else if (IsHidden)
        {
          if (IsDangerArea())
          {
            Appear();
            NextTimeToChangeMode = -1;
          }
        }
      }

      if (IsMoving)
      {
        MoveToTargetPos();
        if (IsHorizontal)
        {
          CheckOut(1.2f);
        }
      }
      else
      {
        WaitInAttack();
      }

      CheckDamagedState();
    }
  }

  void Appear()
  {
    IsHidden = false;
    NextTimeToChangeMode = Mng_Timer.PlayTime + AppearTime;
    ChangeSkeletonAlpha(1.0f);

    SetInvincible(false);
  }
  void Hide()
  {
    IsHidden = true;
    NextTimeToChangeMode = Mng_Timer.PlayTime + HideTime;
    ChangeSkeletonAlpha(0.5f);

    SetInvincible(true);
  }

  /// <summary>
  /// Exceptions while reaching the skeleton are swallowed, so the mode and invincibility switch
  /// still takes effect.
  /// </summary>
  void ChangeSkeletonAlpha(float TmpValue)
  {
    try
    {
      if (skeletonEnemy.anim.skeleton != null)
        skeletonEnemy.anim.skeleton.A = TmpValue;
    }
    catch
    {
    }
  }
}

/*
 * A pear that heads straight for the earth's center, moving each physics step while its collider
 * is enabled and otherwise waiting in attack.
 */
using UnityEngine;

public class Enemies_Pear : EnemiesBaseAI
{
  // Use this for initialization
  public override void InitListener()
  {// override
    SetMovingDirection(Mng_Earth.Tf_CenterOfEarth.position);
  }

  void FixedUpdate()
  {// editor
    if (collider.enabled)
    {
      if (IsMoving)
      {
        MoveToTargetPos();
      }
      else
      {
        WaitInAttack();
      }

      CheckDamagedState();
    }
  }
}

using UnityEngine;

/// <summary>
/// Walks straight to the earth's centre.
/// </summary>
public class Enemies_Pear : EnemiesBaseAI
{
  // Use this for initialization
  public override void InitListener()
  {// override
    Vector3 tmpV3 = Mng_Earth.Tf_CenterOfEarth.position;
    SetMovingDirection(tmpV3);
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

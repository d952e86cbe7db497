/*
 * An enemy that heads for the earth's center, or, when IsHorizontal is set, for its own position
 * mirrored across x = 0. Each physics step moves it, waits in attack, or checks damage, but only
 * while its collider is enabled.
 */
using UnityEngine;

public class Enemies_Apple : EnemiesBaseAI
{
  public bool IsHorizontal = false;

	// Use this for initialization
  public override void InitListener()
  {// override
    Vector3 tmpV3 = Mng_Earth.Tf_CenterOfEarth.position;

    if (IsHorizontal)
    {
      // Can't use local value
      tmpV3 = transform.position;
      // Mirroring keeps the same height, so spawning at (300, 100) aims the apple at (-300, 100).
      // Only this horizontal mode calls CheckOut.
      tmpV3.x *= -1;
    }
    SetMovingDirection(tmpV3);
  }

	void FixedUpdate () 
  {// editor
    if (collider.enabled)
    {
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
}

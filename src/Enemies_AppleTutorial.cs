/*
 * A tutorial apple aimed at the earth's center that only advances while MovingSpeed is positive.
 * At zero speed it holds still but still waits in attack and checks damage.
 */
using UnityEngine;

public class Enemies_AppleTutorial : EnemiesBaseAI
{
  public int AppleTutorialIndex;
  
	// Use this for initialization
  public override void InitListener()
  {// override
    SetMovingDirection(Mng_Earth.Tf_CenterOfEarth.position);
  }

	void FixedUpdate () 
  {// editor
    if (collider.enabled)
    {
      if (IsMoving)
      {
        if (MovingSpeed > 0)
        {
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
}

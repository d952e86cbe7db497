/*
 * A banana that plays a start sound, turns to face the SATI transform and moves toward it. It dies
 * as soon as its y falls below the earth center's y.
 */
using UnityEngine;

public class Enemies_Banana : EnemiesBaseAI
{
	// Use this for initialization
  public override void InitListener()
  {// override
    // sound set
    Mng_Audios.instance.OneShotAudio("Sounds/40_Play/Enemies/Banana_Start", true);
    // transform set
    FrequencyFunction.LookAtTarget(transform, SATIController.Tf_SATI.position);
    skeletonEnemy.transform.localEulerAngles = new Vector3(0, 0, 180.0f);
	
    SetMovingDirection(SATIController.Tf_SATI.position);
  }
  public void DecreaseSpeedRate(float TmpRate)
  {
    // Scales the speed by the remaining fraction and makes that the new OriginMovingSpeed, so
    // calls compound: rate 0.2 takes 10 to 8, and a second call takes it to 6.4.
    MovingSpeed = (1.0f - TmpRate) * MovingSpeed;
    OriginMovingSpeed = MovingSpeed;
  }

	void FixedUpdate () 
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

      // when banana live over a line -> gameover
      if (transform.position.y < Mng_Earth.Tf_CenterOfEarth.position.y)
      {
        Die();
      }
    }
	}
}

/*
 * A golden apple that flies straight across the screen away from the side it spawned on. Its speed
 * is scaled by frame time and game time scale, and it calls CheckOut(1.25f) after each moving
 * step.
 */
using UnityEngine;

public class Enemies_GoldenApple : EnemiesBaseAI
{
  public float HorizontalDirection;
  void Start()
  {
    // Only a positive x moves left, so spawning at x = 0 moves right.
    if (transform.position.x > 0)
    {
      HorizontalDirection = -1;
    }
    else
    {
      HorizontalDirection = 1;
    }
  }

  void FixedUpdate()
  {// editor
    if (!collider.enabled)
      return;

    if (IsMoving)
    {
      TfMy.Translate(Vector3.right * 
                    HorizontalDirection * 
                    MovingSpeed * 
                    Time.deltaTime * Mng_Timer.TimeScale, Space.World
                   );
      
      CheckOut(1.25f);
    }
    else
    {
      WaitInAttack();
    }

    CheckDamagedState();
  }
}

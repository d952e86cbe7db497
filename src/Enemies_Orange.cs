/*
 * An orange that holds a path index and a target point, with tests for whether it is near or far
 * from that target. Both distances are scaled by ScreenRate. Dying resets the path index to -1 and
 * the accumulated distance to 0.
 */
using UnityEngine;

public class Enemies_Orange : EnemiesBaseAI
{
  public int PathIndex;
  public Vector3 TargetPos;

  public float AccumulatedDistance;

  public void SetPathIndex(int TmpPathIndex)
  {
    PathIndex = TmpPathIndex;
  }
  public bool IsNearTargetPos()
  {
    if (Vector3.Distance(transform.position, TargetPos) < CVEnemies.Orange_NearDistance * Mng_Resolution.ScreenRate)
    {
      return true;
    }
    return false;
  }
  public bool IsFarTargetPos()
  {
    if (Vector3.Distance(transform.position, TargetPos) > CVEnemies.Orange_FarDistance * Mng_Resolution.ScreenRate)
    {
      return true;
    }
    return false;
  }
  public override void DieListener()
  {
    PathIndex = -1;
    AccumulatedDistance = 0;
  }
}

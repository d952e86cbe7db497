/*
 * A grape that heads for the earth's center. When it dies without being iced, it splashes juice
 * and has the grape spawner scatter eggs. The rate fields, count range, level and listPos are
 * passed through unchanged to SpawnGrapeEggs, which defines their meaning.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemies_Grape : EnemiesBaseAI
{
  public GrapeType grapeType;

  public float FixRate;
  public float MinRate;
  public float MaxRate;
  public float LeftRate;
  public float RightRate;
  public float BottomRate;
  public float TopRate;
  /// <summary>
  /// Both counts default to 1, so an unconfigured grape passes a count range of exactly one.
  /// </summary>
  public int MinCount = 1;
  public int MaxCount = 1;

  public List<Vector2> listPos = new List<Vector2>();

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
        MoveToTargetPos();
      }
      else
      {
        WaitInAttack();
      }
      
      CheckDamagedState();
    }
	}

  protected override void OnGrapeDieListener(bool Iced, Quaternion other_Rot)
  {
    // An iced death skips both the juice effect and the egg spawn. The death's rotation orients
    // the juice effect.
    if (!Iced)
    {
      Mng_Effect.instance.CreateEffect_GrapeJuice(grapeType, transform.position, other_Rot);

      bool IsIgnoreGold = false;
      // Any positive IgnoreGold value sets the flag passed to the egg spawner.
      if (IgnoreGold.get() > 0)
      {
        IsIgnoreGold = true;
      }
      Spawner_Enemies.instance.spawnerGrape.SpawnGrapeEggs(
                                                            transform.position,
                                                            grapeType,
                                                            FixRate,
                                                            MinRate,
                                                            MaxRate,
                                                            LeftRate,
                                                            RightRate,
                                                            BottomRate,
                                                            TopRate,
                                                            MinCount,
                                                            MaxCount,
                                                            enemyLevel.get(),
                                                            listPos,
                                                            IsIgnoreGold
                                                          );
    }
  }
}

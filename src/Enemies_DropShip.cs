/*
 * A drop ship that sweeps sideways, dropping its matching fruit each time it passes one of the
 * configured x thresholds. At the far edge it steps down and sweeps back until Turn runs out.
 * Reset picks the direction and facing from which half of the screen the ship is on. LastXPosRate
 * remembers the last threshold used on a pass, so each threshold is used once per pass. Drops go
 * through SpawnEnemies, or, when IsPattern is set, through a pattern asset chosen by PatternIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemies_DropShip : EnemiesBaseAI
{
  public float HorizontalDirection;
  /// <summary>
  /// Holds a centered screen-width fraction. Reset sets it to 1 or -1, past every threshold, so all
  /// thresholds can fire again on the next pass.
  /// </summary>
  float LastXPosRate;
  public int Turn;

  public float Option1;
  public float Option2;
  public LevelOfDifficulty LOD;
  public int DropLevel;

  public List<Vector2> listPath;

  // Use this for initialization
  void Start()
  {
    Reset();
  }

  public List<float> listSpawnPosXRate;
  /// <summary>
  /// Shifts 0..1 screen fractions to center-based ones to match world x measured from the screen
  /// center, so 0.25 becomes -0.25.
  /// </summary>
  public void CopyListSpawnPosXRate(List<float> TmpList)
  {
    listSpawnPosXRate.Clear();
    for(int i = 0; i < TmpList.Count; ++i)
    {
      listSpawnPosXRate.Add(TmpList[i] - 0.5f);
    }
  }

  public bool IsPattern = false;
  public int PatternIndex = -1;

  void FixedUpdate()
  {// editor
    if (!collider.enabled)
      return;

    if (IsMoving)
    {
      // No drops happen while Mng_Resolution.CheckOut reports the x position out at 0.95.
      if (!Mng_Resolution.CheckOut(transform.position.x, 0.95f))
      {
        bool IsSpawn = false;
        // Moving right, a threshold fires once it lies past the last one used and the ship's x has
        // passed it in pixels. For example, rate -0.25 on a 1920-wide screen fires once x > -480.
        // Several thresholds crossed in one step still give one drop.
        for (int i = 0; i < listSpawnPosXRate.Count; ++i)
        {
          if (HorizontalDirection > 0)
          {
            if (LastXPosRate < listSpawnPosXRate[i])
            {
              if (transform.position.x > (listSpawnPosXRate[i] * Screen.width))
              {
                IsSpawn = true;
                LastXPosRate = listSpawnPosXRate[i];
              }
            }
          }
          else
          {
            if (LastXPosRate > listSpawnPosXRate[i])
            {
              if (transform.position.x < (listSpawnPosXRate[i] * Screen.width))
              {
                IsSpawn = true;
                LastXPosRate = listSpawnPosXRate[i];
              }
            }
          }
        }

        if (IsSpawn)
        {
          // Maps each ship type to the fruit it drops; any other type keeps Apple.
          EnemiesType tmpEnemyType = EnemiesType.Apple;
          switch (enemyType)
          {
            case EnemiesType.DropShipApple: tmpEnemyType = EnemiesType.Apple; break;
            case EnemiesType.DropShipOrange: tmpEnemyType = EnemiesType.Orange; break;
            case EnemiesType.DropShipPineapple: tmpEnemyType = EnemiesType.Pineapple; break;
            case EnemiesType.DropShipStrawberry: tmpEnemyType = EnemiesType.Strawberry; break;
            case EnemiesType.DropShipWatermelon: tmpEnemyType = EnemiesType.Watermelon; break;
          }
          if (!IsPattern)
          {
            Spawner_Enemies.instance.SpawnEnemies(tmpEnemyType, DropLevel, transform.position, Option1, Option2, LOD, listPath, -1);
          }
          else
          { // pattern
            // Orange ships have no pattern folder here and no spawn case below, so a pattern drop
            // from them spawns nothing.
            string tmpPath = string.Empty;
            switch (enemyType)
            {
              case EnemiesType.DropShipApple: tmpPath = "Prefabs/40_Play/Patterns/Apple/DropShip/"; break;
              case EnemiesType.DropShipPineapple: tmpPath = "Prefabs/40_Play/Patterns/Pineapple/DropShip/"; break;
              case EnemiesType.DropShipStrawberry: tmpPath = "Prefabs/40_Play/Patterns/Strawberry/DropShip/"; break;
              case EnemiesType.DropShipWatermelon: tmpPath = "Prefabs/40_Play/Patterns/Watermelon/DropShip/"; break;
            }
            tmpPath = Mng_Text.CombineString(new string[] { tmpPath, PatternIndex.ToString() });
            // Any exception while loading or spawning the pattern is caught and logged, so the
            // ship keeps flying.
            try
            {
              Pattern tmpPattern = (Pattern)Resources.Load(tmpPath, typeof(Pattern));
              switch (enemyType)
              {
                case EnemiesType.DropShipApple:
                  Spawner_Enemies.instance.spawnerApple.SpawnPattern(SpawnType.Normal, transform.position, DropLevel, 0, tmpPattern, true, true); break;
                case EnemiesType.DropShipPineapple:
                  // The cast truncates Option1, so 2.7 is passed as 2.
                  Spawner_Enemies.instance.spawnerPineapple.SpawnPineapplePattern(SpawnType.Normal, transform.position, DropLevel, (int)Option1, Option2, tmpPattern, true, listPath, true); break;
                case EnemiesType.DropShipStrawberry:
                  Spawner_Enemies.instance.spawnerStrawberry.SpawnStrawberryPattern(SpawnType.Normal, transform.position, DropLevel, LOD, tmpPattern, true, Option1, Option2, listPath, true); break;
                case EnemiesType.DropShipWatermelon:
                  Spawner_Enemies.instance.spawnerWatermelon.SpawnPattern(SpawnType.Normal, transform.position, DropLevel, tmpPattern, true, true); break;
              }
            }
            catch
            {
              FADebug.Log("There is no DropShip Pattern");
            }
          }
        }
      }

      // Moves by direction times speed times frame time times game time scale. At zero speed the
      // ship hovers but still checks for a turn.
      if (MovingSpeed > 0)
      {
        TfMy.Translate(Vector3.right *
                      HorizontalDirection *
                      MovingSpeed *
                      Time.deltaTime * Mng_Timer.TimeScale, Space.World
                     );
      }

      CheckTurn();
    }
    else
    {
      WaitInAttack();
    }

    CheckDamagedState();
  }

  /// <summary>
  /// Turns once the ship is 1.5 half-widths from center, a quarter screen past the edge: x &gt;
  /// 1440 on a 1920-wide screen.
  /// </summary>
  void CheckTurn()
  {
    if (HorizontalDirection > 0)
    {// move to right direction
      if (transform.position.x > (Screen.width * 0.5f) * 1.5f)
      {
        DoTurn();
      }
    }
    else
    {
      if (transform.position.x < -(Screen.width * 0.5f) * 1.5f)
      {
        DoTurn();
      }
    }
  }

  /// <summary>
  /// Reset flips the direction because the ship now sits on the far side, then the ship drops by a
  /// random height scaled by ScreenRate. Turn 2 gives three passes before the ship dies at the
  /// edge.
  /// </summary>
  void DoTurn()
  {
    if (Turn > 0)
    {
      Reset();

      Vector3 TmpV3 = transform.position;
      TmpV3.y -= Random.Range(CVEnemies.DropShip_MinMovingHeight, CVEnemies.DropShip_MaxMovingHeight) * Mng_Resolution.ScreenRate;
      transform.position = TmpV3;

      Turn--;
    }
    else
    {
      Die();
    }
  }

  /// <summary>
  /// Ships right of center face unrotated and move left. All others, including x = 0, are mirrored
  /// by a 180-degree Y rotation and move right.
  /// </summary>
  void Reset()
  {
    if (transform.position.x > 0)
    {
      skeletonEnemy.transform.localEulerAngles = new Vector3(0, 0, 0);
      HorizontalDirection = -1;
      LastXPosRate = 1;
    }
    else
    {
      skeletonEnemy.transform.localEulerAngles = new Vector3(0, 180, 0);
      HorizontalDirection = 1;
      LastXPosRate = -1;
    }
  }
}

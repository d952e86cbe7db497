/*
 * A stationary kiwano that appears in the background, goes through three timed animation stages
 * and then explodes into a black hole. The configured disappear time is split into three equal
 * intervals, and each expiry calls ChangeState. The third state starts a coroutine that waits for
 * the explosion animation and for any ice to end before spawning the hole and dying. A shared
 * counter gives the looping sound only to kiwanos initialized while few are alive.
 */
using UnityEngine;
using System.Collections;

public class Enemies_Kiwano : EnemiesBaseAI
{
  float IntervalTime;
  float DisappearTime;

  int State = 0;

  public int Level;

  public AudioSource AS_Effect;

  void InitAudio()
  {
    AS_Effect = (AudioSource)gameObject.AddComponent("AudioSource");
    AS_Effect.panLevel = 0;

    AS_Effect.clip = (AudioClip)Resources.Load("Sounds/40_Play/KiwanoLoop", typeof(AudioClip));	
    AS_Effect.loop = true;
    // The loop plays at a quarter of full volume.
    AS_Effect.volume = (2.0f / 8.0f);
    AS_Effect.playOnAwake = false;

    if (Setting.isSound)
    {
      AS_Effect.Play();
    }
  }

  public override void InitListener()
  {// override
    AppearInBackGround(0.333f);

    SetAbility(Level, ref DisappearTime, CVEnemies.DisappearTimeOfKiwano);

    // A 9-second disappear time gives 3-second stages: stage 1 at 3, stage 2 at 6 and the
    // explosion at 9 seconds after init.
    IntervalTime = DisappearTime / 3;
    DisappearTime = Mng_Timer.PlayTime + IntervalTime;
    State = 0;

    // The counter rises for every kiwano, with or without sound, and falls in DieListener. The
    // loop is added only when the count is at most 2 after this kiwano is counted.
    Spawner_Kiwano.KiwanoCount++;
    if (Spawner_Kiwano.KiwanoCount <= 2)
    {
      if (Setting.isSound)
      {
        InitAudio();
      }
    }
  }

  void FixedUpdate()
  {// editor
    // Once exploding, even damage checks stop; the coroutine finishes the kiwano.
    if (State >= 3)
    {
      return;
    }

    if (!collider.enabled)
      return;

    if (IsMoving)
    {
      if (Mng_Timer.PlayTime >= DisappearTime)
      {
        ChangeState();
      }
    }
    else
    {
      WaitInAttack();
    }

    CheckDamagedState();
  }

  void ChangeState()
  {
    State++;
    switch (State)
    {
      case 1:
        skeletonEnemy.CustomAnim("kiwano_02_idle", false);
        break;
      case 2:
        skeletonEnemy.CustomAnim("kiwano_03_idle", false);
        break;
      case 3:
        skeletonEnemy.CustomAnim("kiwano_explosion_01", false);
        StartCoroutine(SpawnBlackHoleInCoroutine(skeletonEnemy.GetAnimEndTime()));
        break;
    }
    DisappearTime = Mng_Timer.PlayTime + IntervalTime;
  }

  IEnumerator SpawnBlackHoleInCoroutine(float AnimTime)
  {
    yield return new WaitForSeconds(AnimTime);
    
    // Dead is checked again after each wait, so a kiwano killed in the meantime spawns no black
    // hole. The ice loop polls once per fixed step.
    if (Dead == false)
    {
      while(specialState.IceMode)
      {
        yield return new WaitForFixedUpdate();
      }

      if (Dead == false)
      {
        Spawner_Enemies.instance.SpawnBlackHole(transform.position);
        Die();
      }
    }
  }

  public override void DieListener()
  {
    Spawner_Kiwano.KiwanoCount--;
  }
}

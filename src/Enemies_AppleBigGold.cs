/*
 * A big golden apple that crosses the screen toward its mirrored x position, setting its direction
 * in Start rather than InitListener. When sound is on it plays a looping sound, and DieListener
 * plays a one-shot death sound.
 */
using UnityEngine;

public class Enemies_AppleBigGold : EnemiesBaseAI
{
  public AudioSource AS_Effect;

  void InitAudio()
  {
    AS_Effect = (AudioSource)gameObject.AddComponent("AudioSource");
    // A panLevel of 0 plays the loop as 2D sound, so volume does not change with the apple's
    // position.
    AS_Effect.panLevel = 0;

    AS_Effect.clip = (AudioClip)Resources.Load("Sounds/40_Play/BigGoldenAppleLoop", typeof(AudioClip));	
    AS_Effect.loop = true;
    AS_Effect.volume = 1.0f;
    AS_Effect.playOnAwake = false;
    AS_Effect.Play();
  }

  void Start()
  {
    Vector3 tmpV3 = transform.position;
    tmpV3.x *= -1;
    SetMovingDirection(tmpV3);

    if (Setting.isSound)
    {
      InitAudio();
    }
  }

	void FixedUpdate () 
  {// editor
    if (collider.enabled)
    {
      if (IsMoving)
      {
        MoveToTargetPos();
        CheckOut(1.2f);
      }
      else
      {
        WaitInAttack();
      }
      
      CheckDamagedState();
    }
	}
  public override void DieListener()
  {// override
    Mng_Audios.instance.OneShotAudio("Sounds/40_Play/BigGoldenAppleDie", false);
  }
}

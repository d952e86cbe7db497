/*
 * Missile that flies straight from its spawn toward the earth's centre. It damages the earth in
 * AttackToEarth or scores in Die(true). Its collider's enabled flag is the live state: Init turns
 * it on, Die turns it off, and movement and both exits do nothing while it is off. After Die, a
 * coroutine waits for the explosion animation, then parks and deactivates the object.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyMissile : MonoBehaviour {
	public SkeletonAnimation		anim;

	private Vector3					Direction;
	private float					Damage;

    private bool IsCounted;
    
    public void Init(Vector3 SpawnPos, float TmpDamage) {
        // IsCounted keeps the wave enemy count raised once per life and lowered once in Die, even
        // if Init runs twice.
        if (!IsCounted) {
            IsCounted = true;
            ++Mng_Wave.CountOfEnemies;
        }

		GetComponent<Collider>().enabled = true;

		OnActive(SpawnPos);
		Damage = TmpDamage;

		if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.5f) {
			anim.state.SetAnimation(0, "idle", true);
		}
		else {
			anim.state.SetAnimation(0, "idle2", true);
		}

		Vector3 TmpPos = Mng_Earth.Tf_CenterOfEarth.position;
		// Direction is normalised once, so speed comes only from SpeedOfEnemyMissileByDragonFruit
		// and TimeScale.
		Direction = (TmpPos - SpawnPos);		
		Direction.Normalize();

		FrequencyFunction.LookAtTarget(transform, TmpPos);
    }

	void FixedUpdate() {
        if (!GetComponent<Collider>().enabled) return;

		transform.Translate(Direction * Time.deltaTime * CVEnemiesAbilities.SpeedOfEnemyMissileByDragonFruit * Mng_Timer.TimeScale, Space.World);
	}

	public void AttackToEarth() {
        if (!GetComponent<Collider>().enabled) return;

		Mng_Earth.instance.OnDamage(Damage, 0.0f, transform.position);

		Die(false);
	}

	public void Die(bool ByAttacked) {
		if (!GetComponent<Collider>().enabled) return;

		GetComponent<Collider>().enabled = false;

		if (ByAttacked) {
			Mng_Score.instance.AddDestroyScore(CVEnemiesAbilities.ScoreEnemyMissile, EnemiesType.None);
			Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[] { "Sounds/Voice/Enemies/DragonFruit/dragon_missile_destroy_", UnityEngine.Random.Range(0, 3).ToString() }), true);
		}

        if (IsCounted) {
		    Mng_Wave.DecreaseCountOfEnemies();
            IsCounted = false;
        }

		anim.state.SetAnimation(0, "explo", false);
		StartCoroutine(CheckDestroyInCoroutine());
    }

	private IEnumerator CheckDestroyInCoroutine() {
		while (true) {
			if (anim.state != null) {
				// Polls each fixed step until track 0 has no current entry, which is when the
				// non-looping explo animation has completed.
				if (anim.state.GetCurrent(0) == null) break;
			}
			yield return new WaitForFixedUpdate();
		}

		OffActive();
    }

	public void OnActive(Vector3 SpawnPos) {
        transform.position = SpawnPos;
		transform.rotation = Quaternion.identity;
        gameObject.SetActive(true);
    }

    public void OffActive() {
        transform.position = new Vector3(0, 50000, 0);
        gameObject.SetActive(false);
    }
}

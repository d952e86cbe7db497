/*
 * Each physics step, a moving boss heads to its target and spawns enemies, otherwise it waits in
 * attack; damage is checked after either.
 */
using UnityEngine;

public class Boss_Watermelon : BossBaseAI {

	void FixedUpdate () {
		
		if (collider.enabled)		// 사망시 업데이트 정지
		{
			if (IsMoving)
			{
				if(!Spawning)
				{
					MoveToTargetPos();
					
					// Leaving the upper half of the screen (y above 0, x centred) forces a new
					// target.
					if(Vector3.Distance(TfMy.position, TargetPos) < 20f * Mng_Resolution.ScreenRate || transform.position.y < 0f || transform.position.y > Screen.height*0.5f
					   || transform.position.x < Screen.width*-0.5f || transform.position.x > Screen.width*0.5f)
						GetNextPos();
				}
				SpawnEnemies();
			}
			else
				WaitInAttack();

			CheckDamagedState();
		}
	}
}

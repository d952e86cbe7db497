/*
 * Each physics step, a moving boss roams between target points and spawns enemies, or otherwise
 * waits in attack; damage is checked last.
 */
using UnityEngine;

public class Boss_Strawberry : BossBaseAI {

	void FixedUpdate () {

		if (collider.enabled)		// 사망시 업데이트 정지
		{
			if (IsMoving)
			{
				if(!Spawning)
				{
					MoveToTargetPos();
					
					// Retarget when within 20 scaled pixels, or when the boss leaves the upper
					// screen half.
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

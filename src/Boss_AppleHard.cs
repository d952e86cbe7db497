/*
 * Each physics step with the collider on: a moving boss heads for TargetPos unless spawning,
 * retargets near it or off-bounds, then polls spawning; a stopped boss runs WaitInAttack; damage
 * is checked last.
 */
using UnityEngine;

public class Boss_AppleHard : BossBaseAI 
{
	private void	FixedUpdate()
	{
		if(collider.enabled) 
		{
			if(IsMoving)
			{
				if(Spawning == false)
				{
					// 좌,우 이동중
					MoveToTargetPos();
					if(Vector3.Distance(TfMy.position, TargetPos) < 20.0f * Mng_Resolution.ScreenRate || 
						transform.position.y < 0 || 
						transform.position.y > Screen.height * 0.5f ||
						transform.position.x < Screen.width * -0.5f ||
						transform.position.x > Screen.width * 0.5f) 
					{
						// 다른 위치로 이동
						GetNextPos();
					}
				}
				SpawnEnemies();
			}
			else
			{
				WaitInAttack();
			}
			CheckDamagedState();
		}
	}
}

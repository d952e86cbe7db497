/*
 * Watermelon enemy that heads for the earth's centre, or for the mirrored x of its spawn when
 * IsHorizontal is set. Only horizontal ones call CheckOut while moving, and it waits in attack
 * when stopped.
 */
using UnityEngine;

public class Enemies_Watermelon : EnemiesBaseAI { 
	public bool IsHorizontal;

	public override void InitListener() {
		Vector3 TmpPos = Mng_Earth.Tf_CenterOfEarth.position;
		if (IsHorizontal) {
			TmpPos = transform.position;
			TmpPos.x *= -1;
		}

		SetMovingDirection(TmpPos);
    }
	
    void FixedUpdate() {
		if (!collider.enabled) return;
        //====================================================================
        // Move Me
        if (IsMoving) {
            MoveToTargetPos();
			if (IsHorizontal) CheckOut(1.2f);
        }
        else {
            WaitInAttack();
        }
        //====================================================================
        CheckDamagedState();
	}
} 

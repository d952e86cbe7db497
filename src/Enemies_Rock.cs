/*
 * Rock enemy that picks one of three sizes and sets its sphere collider radius to match. It then
 * flies straight toward the horizontally mirrored point of its spawn, spinning its skeleton at a
 * random 100 to 200 degrees per second.
 */
using System;
using UnityEngine;

public class Enemies_Rock : EnemiesBaseAI { 
	public int	RockIndex;
	public float RotSpeed;

	public void Init() {
        // The integer Random.Range excludes its maximum, so the index is 0, 1 or 2, and the cases
        // below give radii 28, 18 and 10.
        RockIndex = UnityEngine.Random.Range(0, 3);
		SphereCollider TmpCollider = gameObject.GetComponent<SphereCollider>();
		if (TmpCollider != null) {
			float TmpRadius = 0;
			switch (RockIndex) {
				case 0: TmpRadius = 28; break;
				case 1: TmpRadius = 18; break;
				case 2: TmpRadius = 10; break;
			}
			TmpCollider.radius = TmpRadius;
		}
        RotSpeed = UnityEngine.Random.Range(100.0f, 200.0f);
    }

	void Start () {
		Vector3 TmpPos = transform.position;
		TmpPos.x *= -1;
		SetMovingDirection(TmpPos);
	}

    void FixedUpdate() { 
		if (!collider.enabled) return;
        //====================================================================
        // Move Me
        if (IsMoving) {
            MoveToTargetPos();
            CheckOut(1.2f);

            skeletonEnemy.transform.Rotate(Vector3.forward * Time.deltaTime * RotSpeed, Space.World);
        }
        else {
            WaitInAttack();
        }
        //====================================================================
        CheckDamagedState();
    }
} 

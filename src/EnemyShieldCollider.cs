/*
 * Trigger handler that calls BeShield on living Enemies-tagged objects with an EnemiesBaseAI as
 * they enter its collider, and BeUnShield as they leave. Dead enemies are skipped both ways.
 */
using UnityEngine;

public class EnemyShieldCollider : MonoBehaviour { 
    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Enemies")) {
            EnemiesBaseAI TmpEnemy = other.GetComponent<EnemiesBaseAI>();
            if (TmpEnemy != null && !TmpEnemy.Dead) {
                TmpEnemy.BeShield();
            }
        }
	}

	void OnTriggerExit(Collider other) {
        if (other.CompareTag("Enemies")) {
            EnemiesBaseAI TmpEnemy = other.GetComponent<EnemiesBaseAI>();
            if (TmpEnemy != null && !TmpEnemy.Dead) {
                TmpEnemy.BeUnShield();
            }
        }
	} 
} 

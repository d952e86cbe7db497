using UnityEngine;
using System.Collections;

/// <summary>
/// A protective bubble over the earth: while it lasts the earth takes no damage, and when it is
/// made to kill enemies, an enemy that runs into it dies.
/// </summary>
public class Item_Shield : MonoBehaviour
{
	public bool KillEnemy;
	/// <summary>
	/// The bubble's reach from the centre of the earth.
	/// </summary>
	public float Radius = 450f;
	
	public void Init(float ShieldTime, bool TmpKillEnemy)
	{
		KillEnemy = TmpKillEnemy;
		Mng_Earth.instance.SetInvincible(true);
		StartCoroutine(EndCoroutine(ShieldTime));
	}
	
	/// <summary>
	/// The bubble's trigger (no physics engine raises it here): a killing bubble kills what runs into it.
	/// </summary>
	void FixedUpdate()
	{
		if(!KillEnemy)
			return;
		foreach(EnemiesBaseAI enemy in FindObjectsOfType(typeof(EnemiesBaseAI)))
			if(!enemy.Dead && Vector3.Distance(enemy.transform.position, transform.position) <= Radius)
				enemy.OnDamage(enemy.Life, transform.position, Quaternion.identity, true, false);
	}
	
	private IEnumerator EndCoroutine(float ShieldTime)
	{
		yield return new WaitForSeconds(ShieldTime);
		Mng_Earth.instance.SetInvincible(false);
		Destroy(gameObject);
	}
}

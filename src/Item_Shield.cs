using UnityEngine;
using System.Collections;

/// <summary>
/// A protective bubble over the earth: while it lasts the earth takes no damage, and when it is
/// made to kill enemies, an enemy that runs into it dies.
/// </summary>
public class Item_Shield : MonoBehaviour
{
	public bool KillEnemy;
	
	public void Init(float ShieldTime, bool TmpKillEnemy)
	{
		KillEnemy = TmpKillEnemy;
		Mng_Earth.instance.SetInvincible(true);
		StartCoroutine(EndCoroutine(ShieldTime));
	}
	
	private IEnumerator EndCoroutine(float ShieldTime)
	{
		yield return new WaitForSeconds(ShieldTime);
		Mng_Earth.instance.SetInvincible(false);
		Destroy(gameObject);
	}
}

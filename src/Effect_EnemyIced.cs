using UnityEngine;

/// <summary>
/// The ice cube over a frozen enemy, taken from Mng_Effect's pool and parented to the enemy's
/// skeleton while it is frozen.
/// </summary>
public class Effect_EnemyIced : MonoBehaviour
{
	public EnemiesType enemyType;

	public void Appear(EnemiesType TmpEnemyType)
	{
		enemyType = TmpEnemyType;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// The cube leaves the enemy and goes back to the pool inactive.
	/// </summary>
	public void Hide()
	{
		transform.parent = null;
		gameObject.SetActive(false);
	}
}

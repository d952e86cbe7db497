using UnityEngine;

/// <summary>
/// A state mark shown on an enemy (extra damage, slow, electric damage, shield), made by
/// Mng_Effect.GetEnemyState and parented to the enemy while the state lasts.
/// </summary>
public class SkeletonEnemyState : MonoBehaviour
{
	public SkeletonAnimation anim;

	/// <summary>
	/// The state has ended: the mark leaves the enemy and waits, inactive, to be used again.
	/// </summary>
	public void Hide()
	{
		transform.parent = null;
		gameObject.SetActive(false);
	}
}

using UnityEngine;

/// <summary>
/// A one-shot Spine effect (e.g. the shield flash of a blocked hit, made by
/// Mng_Effect.CreateEffectShield). It removes itself once its animations have played, or at once
/// when Die is called.
/// </summary>
public class SkeletonEffectParent : MonoBehaviour
{
	void Update()
	{
		foreach (SkeletonAnimation anim in GetComponentsInChildren<SkeletonAnimation>())
		{
			if (anim.state.GetCurrent(0) != null)
				return;
		}
		Die();
	}

	public void Die()
	{
		Destroy(gameObject);
	}
}

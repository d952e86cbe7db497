using UnityEngine;

/// <summary>
/// The alarm over an enemy inside the earth's danger radius, taken from Mng_Effect's pool and
/// parented to the enemy while it is there.
/// </summary>
public class Effect_DangerAlarm : MonoBehaviour
{
	public void Appear()
	{
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The alarm leaves the enemy and goes back to the pool inactive.
	/// </summary>
	public void Hide()
	{
		transform.parent = null;
		gameObject.SetActive(false);
	}
}

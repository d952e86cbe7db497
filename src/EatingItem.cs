using UnityEngine;

/// <summary>
/// An item that a killed fruit drops for the SATI to eat (Spawner_Enemies' Pf_EatingItem).
/// </summary>
public class EatingItem : MonoBehaviour
{
	/// <summary>
	/// Takes the item off the field without its being eaten.
	/// </summary>
	public void OffActive()
	{
		gameObject.SetActive(false);
	}
}

using UnityEngine;

/// <summary>
/// Reads the device shake for the shaker items; its sensitivity is the one the pause popup saves.
/// </summary>
public class Mng_Shaking : MonoBehaviour
{
	public float Sensitive = 0.5f;
	
	void Awake()
	{
		Sensitive = PlayerPrefs.GetFloat("SensitiveShaker", 0.5f);
	}
	
	/// <summary>
	/// Whether the device is being shaken: its acceleration goes past 2.5 g less the sensitivity.
	/// </summary>
	public bool IsShaked()
	{
		return Input.acceleration.magnitude > 2.5f - Sensitive;
	}
	
	public void RenewSensitive(float TmpSensitive)
	{
		Sensitive = TmpSensitive;
	}
}

using UnityEngine;

/// <summary>
/// A progress bar drawn over an object (e.g. an item's remaining time), 0 empty to 1 full.
/// </summary>
public class ProgressRenderer : MonoBehaviour
{
	public float Value { get; private set; }
	
	public void SetValue(float TmpValue)
	{
		Value = TmpValue;
	}
}

using UnityEngine;

/// <summary>
/// A mini-SATI pet beside the SATI; it stands on the earth's pet slot SlotIndex once inited.
/// </summary>
public class AIPet : MonoBehaviour
{
	public int SlotIndex;
	public bool Inited;
}

using UnityEngine;

/// <summary>
/// A mini-SATI pet beside the SATI; it stands on the earth's pet slot SlotIndex once inited.
/// </summary>
public class AIPet : MonoBehaviour
{
	public int SlotIndex;
	public Pet pet;		// 이 펫의 미니사티 정보 
	public bool Inited;
}

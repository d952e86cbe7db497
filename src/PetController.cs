using UnityEngine;

/// <summary>
/// One pet place (e.g. beside the SATI in the result popup): CreatePet puts the mini-SATI of a type
/// there, as an AIPet figure loaded from "Prefabs/40_Play/MiniSATIs/MiniSATI&lt;type&gt;". The figure
/// is not inited, so it only stands there.
/// </summary>
public class PetController : MonoBehaviour
{
	/// <summary>
	/// The pet now shown here, or null before CreatePet.
	/// </summary>
	public AIPet aiPet;

	/// <summary>
	/// Replaces the pet shown here by one of the given type for pet slot slotIndex. petIndex is the
	/// pet's place in GameData.pets, whose data the figure then carries; -1 when only the type is
	/// known, and the figure gets a new pet of that type.
	/// </summary>
	public void CreatePet(int slotIndex, int type, int petIndex)
	{
		if (aiPet != null)
		{
			Destroy(aiPet.gameObject);
		}

		aiPet = (AIPet)Instantiate(Resources.Load(Mng_Text.CombineString(new string[]{"Prefabs/40_Play/MiniSATIs/MiniSATI", type.ToString()}), typeof(AIPet)), transform.position, Quaternion.identity);
		aiPet.transform.parent = transform;
		aiPet.transform.localPosition = Vector3.zero;
		aiPet.transform.localScale = Vector3.one;
		aiPet.gameObject.layer = gameObject.layer;

		aiPet.SlotIndex = slotIndex;
		aiPet.pet = petIndex >= 0 ? GameData.pets[petIndex] : new Pet(type);
	}
}

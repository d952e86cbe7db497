using UnityEngine;

/// <summary>
/// The SATI on the earth and its mini-SATI pets. Tf_SATI is reachable without the instance, as the
/// enemies aim at it.
/// </summary>
public class SATIController : MonoBehaviour
{
	public static Transform Tf_SATI;
	
	public AIPet[] aiPets;
	
	public SkeletonSATI skeletonSATI;
	
	private static SATIController s_Instance = null;
	public static SATIController instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(SATIController)) as SATIController;
			}
			return s_Instance;
		}
	}
	
	void Awake()
	{
		Tf_SATI = transform;
	}
	
	/// <summary>
	/// The SATI readies its sound ball for a shot.
	/// </summary>
	public void PlayAnim_AttackReady()
	{
		skeletonSATI.AttackReady();
	}
	
	/// <summary>
	/// The team chosen at home comes into the play: the chosen SATI's type, and beside it an AIPet
	/// for each pet slot that holds a pet (the second slot once it is bought).
	/// </summary>
	public void SetTeam()
	{
		Mng_Controller.SelectedSATIType = (SatisfactionType)GameData.GetSelectedSATIType;
		
		System.Collections.Generic.List<AIPet> pets = new System.Collections.Generic.List<AIPet>();
		int slotCount = GameData.CheckOpenSlot ? 2 : 1;
		for(int slot = 0; slot < slotCount; slot++)
		{
			int index = GameData.GetSelectedPetIndex(slot);
			if(index < 0)
				continue;
			
			Pet pet = GameData.pets[index];
			AIPet aiPet = (AIPet)Instantiate(Resources.Load(Mng_Text.CombineString(new string[]{"Prefabs/40_Play/MiniSATIs/MiniSATI", pet.Type.get().ToString()}), typeof(AIPet)));
			aiPet.transform.parent = transform;
			aiPet.SlotIndex = slot;
			aiPet.pet = pet;
			aiPet.Inited = true;
			pets.Add(aiPet);
		}
		aiPets = pets.ToArray();
	}
}

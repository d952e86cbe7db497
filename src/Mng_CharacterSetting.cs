using UnityEngine;

/// <summary>
/// Shows SATIs and mini-SATIs on the Spine objects of the screens (a character is the skin named by
/// its type number, standing idle), plays their upgrade effects, and counts the blueprint parts a
/// SATI still lacks.
/// </summary>
public class Mng_CharacterSetting : MonoBehaviour
{
	private static Mng_CharacterSetting s_Instance = null;
	public static Mng_CharacterSetting Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_CharacterSetting)) as Mng_CharacterSetting;
			}
			return s_Instance;
		}
	}
	
	public GameObject Pf_PetUpgradeEffect;		// 미니사티 업그레이드 이펙트 
	public float PetUpgradeEffectTime = 1f;		// 이펙트가 남아 있는 시간 
	
	/// <summary>
	/// The mini-SATI of this type on the Spine object.
	/// </summary>
	public void View_MiniSATIForType(int type, GameObject Spine)
	{
		ShowCharacter(Spine, type);
	}
	
	/// <summary>
	/// The mini-SATI chosen for the pet slot, or none when the slot is empty.
	/// </summary>
	public void View_MiniSATISetting(int SlotIndex, GameObject Spine)
	{
		int PetIndex = GameData.GetSelectedPetIndex(SlotIndex);
		if(PetIndex >= 0 && PetIndex < GameData.pets.Count)
		{
			ShowCharacter(Spine, GameData.pets[PetIndex].Type.get());
		}
		else
		{
			NotSelectedMiniSATI(Spine);
		}
	}
	
	/// <summary>
	/// The chosen SATI on the Spine object.
	/// </summary>
	public void View_SATISetting(GameObject Spine)
	{
		ShowCharacter(Spine, GameData.GetSelectedSATIType);
	}
	
	/// <summary>
	/// An empty slot: the Spine object shows no mini-SATI.
	/// </summary>
	public void NotSelectedMiniSATI(GameObject Spine)
	{
		SkeletonAnimation Anim = Spine.GetComponent<SkeletonAnimation>();
		Anim.skeleton.SetSkin(null);
		Anim.AnimationName = null;
	}
	
	/// <summary>
	/// The upgrade effect plays once over the mini-SATI (under Parent), then goes.
	/// </summary>
	public void PlayPetUpgradeEffect(GameObject Parent)
	{
		GameObject Effect = Instantiate(Pf_PetUpgradeEffect) as GameObject;
		Effect.transform.parent = Parent.transform;
		Effect.transform.localPosition = new Vector3(0f, 0f, -5f);
		Effect.transform.localScale = Vector3.one;
		Destroy(Effect, PetUpgradeEffectTime);
	}
	
	/// <summary>
	/// The SATI's upgrade effect plays once.
	/// </summary>
	public void SATIUpgradeAnimation(SkeletonAnimation Sk_Effect)
	{
		Sk_Effect.gameObject.SetActive(true);
		Sk_Effect.state.SetAnimation(0, "animation", false);
	}
	
	/// <summary>
	/// How many blueprint parts the SATI of this type still lacks.
	/// </summary>
	public int SATIPieceRemainCount(int type)
	{
		int Count = 0;
		for(int i = 0; i < GameData.blueprint.Count; i++)
		{
			if(GameData.blueprint[i].SATIType.get() == type)
			{
				Count = GameData.blueprint[i].CurrentCount.get();
				break;
			}
		}
		return Mathf.Max(0, GameData.GetBlueprintMaxCount(type) - Count);
	}
	
	private void ShowCharacter(GameObject Spine, int type)
	{
		SkeletonAnimation Anim = Spine.GetComponent<SkeletonAnimation>();
		Anim.skeleton.SetSkin(type.ToString());
		Anim.skeleton.SetToSetupPose();
		Anim.loop = true;
		Anim.AnimationName = "idle";
	}
}

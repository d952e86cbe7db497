/*
 * Shows the property sprite, name and level of the pet selected for a slot, or hides them along
 * with OtherObjects when the slot has no pet. The level is shown one above its stored zero-based
 * value.
 */
using UnityEngine;

public class UI_PetSkill : MonoBehaviour {
	public PackedSprite Ps_Type;		//미니소닉 속성
	public SpriteText Fnt_Name;		//미니소닉 이름
	public SpriteText Fnt_Level;		//미니소닉 레벨
	public GameObject[] OtherObjects;	//속성, 

	SInt SlotIndex = new SInt();

	public void Refresh(int slotIndex){
		SlotIndex.set(slotIndex);
		Pet selectPet = null;
		int index = GameData.GetSelectedPetIndex(slotIndex);
		// A negative index leaves selectPet null, which takes the hide branch.
		if(index>=0){
			selectPet = GameData.pets[index];
		}


		if(selectPet != null){
			OnOffSetting(true);
			Ps_Type.PlayAnim(selectPet.GetProperties());
			Fnt_Name.Text = GameData.SetMiniSATIName(selectPet.Type.get());
			Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), (selectPet.Level.get()+1));
		}else{
			FADebug.Log("setoff");
			OnOffSetting(false);	
		}
	}
	void OnOffSetting(bool state){
		Ps_Type.gameObject.SetActive(state);
		Fnt_Name.gameObject.SetActive(state);
		Fnt_Level.gameObject.SetActive(state);
		for(int i=0;i<OtherObjects.Length;i++)
			OtherObjects[i].SetActive(state);	
	}
}

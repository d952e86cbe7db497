/*
 * Holds a pet's ability values and maps its class, 1 to 10, to a skill level from 0 to 5, pairing
 * classes from 2 upward.
 */
using UnityEngine;

public class PetPlayAbilities {
	
	public int Properties;
	public int TotalClass;//1~10
	public float Value0;
	public float Value1;
	public float Value2;
	
	public int GetSkillLevel() {
		int SkillLevel = 0;
		// Classes outside 1 to 10 keep level 0. Example: class 7 gives level 3.
		switch(TotalClass)
		{
		case 1: SkillLevel = 0; break;	
		case 2: SkillLevel = 1; break;	
		case 3: SkillLevel = 1; break;	
		case 4: SkillLevel = 2; break;	
		case 5: SkillLevel = 2; break;	
		case 6: SkillLevel = 3; break;	
		case 7: SkillLevel = 3; break;
		case 8: SkillLevel = 4; break;	
		case 9: SkillLevel = 4; break;	
		case 10: SkillLevel = 5; break;	
		}
		return SkillLevel;
	}
}

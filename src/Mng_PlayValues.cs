using UnityEngine;

/// <summary>
/// The bonuses that a play carries (from the SATI, pets and items): longer ice and stun times and
/// the rates by which enemies' damage to the earth is cut, for all enemies and per kind.
/// </summary>
public class Mng_PlayValues : MonoBehaviour
{
	public float BonusIceTime;
	public float BonusStunTime;
	
	public float DefensiveRate_All;
	public float DefensiveRate_Apple;
	public float DefensiveRate_AppleHard;
	public float DefensiveRate_Orange;
	public float DefensiveRate_Strawberry;
	public float DefensiveRate_Pineapple;
	public float DefensiveRate_Watermelon;
	public float DefensiveRate_Peach;
	public float DefensiveRate_Banana;
	
	private static Mng_PlayValues s_Instance = null;
	public static Mng_PlayValues instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_PlayValues)) as Mng_PlayValues;
			}
			return s_Instance;
		}
	}
}

/*
 * Holds serializable settings for a test run: toggles for scenes, audio, dialogue and an overlay
 * grid, the mission, episode and stage choice, pets, shaker slots, starting items and a time
 * scale.
 */
using UnityEngine;

[System.Serializable]
public class TestPlay {

	public bool On;
	public bool OnActionScene;
	public bool OffAudio;
	public bool OnIgnoreDialogue;
	/// <summary>
	/// The grid defaults to white at half opacity.
	/// </summary>
	public Color GridColor = new Color( 1.0f, 1.0f, 1.0f, 0.5f );
	public bool OnGrid;
	public bool OnCoordinate;
	public MissionLevel missionLevel;
	public int Episode;
	public int Stage;
	public int WaveLevel;
	public int EarthLevel;
	public int SATIType;
	public int SATILevel;
	public int BaseSkillLevel;
	public int Pet_0_Type;
	public int Pet_0_Level;
	public int Pet_0_Evolve;
	public PetPassiveType Pet_0_Passive;
	/// <summary>
	/// Pet bonus rates start at 1, while the other numeric fields start at 0.
	/// </summary>
	public float Pet_0_BonusRate = 1f;
	public int Pet_1_Type;
	public int Pet_1_Level;
	public int Pet_1_Evolve;
	public PetPassiveType Pet_1_Passive;
	public float Pet_1_BonusRate = 1f;
	public ShakerType ShakerSlot0;
	public ShakerType ShakerSlot1;
	public ShakerType ShakerSlot2;
	public ItemType StartingItemType;
	public int ItemCount_Bomb;
	public int ItemCount_Revival;
	public float TimeScale;
}

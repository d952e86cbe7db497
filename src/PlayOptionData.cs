/// <summary>
/// Play options of a stage: the play type and the values that some play types use.
/// </summary>
[System.Serializable]
public class PlayOptionData
{
	public PlayType playType;
	public EarthPosition earthPosition;
	public float OceanHero_EarthMovingSpeed;
	public float OceanHero_EarthEndPos;
	public int SafeReturn_Count;
	public int LimitedChance_Count;
	public int WaveLevel;
	public int PetCount;
}

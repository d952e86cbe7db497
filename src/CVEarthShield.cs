/// <summary>
/// The earth's shield by its level.
/// </summary>
public static class CVEarthShield
{
	public const float HP_Default	= 100f;		// 0 레벨 체력 
	public const float HP_PerLevel	= 20f;		// 레벨당 추가 체력 
	
	public static float GetHP(int EarthLevel)
	{
		return HP_Default + HP_PerLevel * EarthLevel;
	}
}

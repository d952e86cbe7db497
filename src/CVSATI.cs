/// <summary>
/// Values of the SATI: the power shot gauge, the full power times and damage, and the damage of
/// each SATI by its level.
/// </summary>
public static class CVSATI
{
	public const float PowerShot_FillAmountByDamaged	= 0.1f;		// 지구가 맞으면 차는 파워샷 게이지 
	public const float SATI_FullPowerTime_First			= 3.0f;		// 풀파워 첫 단계 시간 
	public const float SATI_FullPowerTime_Second		= 2.0f;		// 풀파워 두번째 단계 시간 
	public const float SATI_FullPowerBonusDamageRate_First	= 1.5f;	// damage rate of the first full power step

	/// <summary>Damage of each SATI type 0-6 at level 0.</summary>
	public static readonly float[] DefaultDamageSATI = { 1.00f, 1.05f, 1.10f, 1.15f, 1.20f, 1.25f, 1.30f };
	/// <summary>Damage that each level (0-39) adds.</summary>
	public const float DamagePerLevelSATI = 0.05f;

	public static float GetDefaultDamageSATI(int type, int level)
	{
		return DefaultDamageSATI[type] + DamagePerLevelSATI * level;
	}
}

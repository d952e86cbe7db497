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
	/// <summary>Sound ball damage rate by full power level (0: not charged).</summary>
	public static readonly float[] FullPowerDamageRate = { 1f, 1.5f, 2f };
	/// <summary>Seconds for the power shot gauge to fill once, by SATI type.</summary>
	public static readonly float[] PowerShotTime = { 10f, 10f, 10f, 10f, 10f, 10f, 10f };
	public const float PowerShotDamageRate	= 20f;		// 파워샷 한 단계의 데미지 비율 
	public const float PowerShotSpeed		= 800f;		// 파워샷 파동이 퍼지는 속도 

	/// <summary>Damage of each SATI type 0-6 at level 0.</summary>
	public static readonly float[] DefaultDamageSATI = { 1.00f, 1.05f, 1.10f, 1.15f, 1.20f, 1.25f, 1.30f };
	/// <summary>Damage that each level (0-39) adds.</summary>
	public const float DamagePerLevelSATI = 0.05f;

	public static float GetDefaultDamageSATI(int type, int level)
	{
		return DefaultDamageSATI[type] + DamagePerLevelSATI * level;
	}
}

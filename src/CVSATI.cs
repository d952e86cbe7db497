/// <summary>
/// Values of the SATI: the power shot gauge and the full power times.
/// </summary>
public static class CVSATI
{
	public const float PowerShot_FillAmountByDamaged	= 0.1f;		// 지구가 맞으면 차는 파워샷 게이지 
	public const float SATI_FullPowerTime_First			= 3.0f;		// 풀파워 첫 단계 시간 
	public const float SATI_FullPowerTime_Second		= 2.0f;		// 풀파워 두번째 단계 시간 
}

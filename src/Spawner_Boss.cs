using UnityEngine;

/// <summary>
/// 보스 이동 위치 : 보스는 화면 위쪽 절반 (원점은 화면 중앙) 안에서만 돌아다닌다.
/// </summary>
public class Spawner_Boss : MonoBehaviour
{
	/// <summary>
	/// A random point in the upper half of the screen, kept off its edges by the boss's size (the hard
	/// apple boss is the big one) and at least MinDistance (layout pixels) from the current position.
	/// </summary>
	public static Vector3 GetBossPos(Vector3 CurrentPos, EnemiesType enemyType, float MinDistance)
	{
		// 보스 크기만큼 화면 가장자리에서 떨어뜨림 
		float	Margin		= 100.0f;
		if(enemyType == EnemiesType.BossAppleHard)	Margin	= 150.0f;
		Margin				*= Mng_Resolution.ScreenRate;
		MinDistance			*= Mng_Resolution.ScreenRate;
		
		Vector3	TmpPos		= CurrentPos;
		do
		{
			TmpPos.x		= Random.Range(Screen.width * -0.5f + Margin, Screen.width * 0.5f - Margin);
			TmpPos.y		= Random.Range(Margin, Screen.height * 0.5f - Margin);
		}
		while(Vector3.Distance(TmpPos, CurrentPos) < MinDistance);
		return TmpPos;
	}
}

/// <summary>
/// Where the play's fixed points stand (world units, the screen's centre is 0, 0 and the screen is
/// 640 x 960): the centre of the earth and the danger point under Mng_Earth, and the turning
/// points of the ocean hero ship. Also the star grades of a clear and the level-up values.
/// </summary>
public static class CVLevel
{
	public const float YPosCenterOfEarth	= -800f;	// 지구 중심 (화면 아래쪽 밖)
	public const float YPosDangerPoint		= -150f;	// 위험 지점: 지구 중심에서 650
	public const float XPosOceanHeroShip	= 250f;		// 함선이 되돌아가는 좌우 지점 

	/// <summary>Star grades of a clear (0-3) that the daily missions count.</summary>
	public enum ScoreLevel
	{
		Gold = 2,
		Perfect = 3
	}

	public const float DangerScore			= 10f;		// score of one kill in the danger zone (the record counts score / this)
	public const float LevelUpCoinSlotD		= 1f;		// coin slots that a level-up adds
}

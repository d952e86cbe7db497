/// <summary>
/// Constant values of the enemies' behaviour: how middle spawns fade in, shield and watermelon
/// defence, and the movement sizes of the kinds that follow their own paths. Distances are in
/// pixels of the base resolution (callers multiply them by Mng_Resolution.ScreenRate).
/// </summary>
public struct CVEnemies
{
	// Middle spawn: the enemy grows from this size and brightens from this grey level to the final
	// one over its appear time (seconds).
	public const float EnemiesAppearStartingSizeRate = 0.5f;
	public const float EnemiesAppearStartingColorRate = 0.2f;
	public const float EnemiesAppearFinalColorRate = 1.0f;
	public const float EnemiesAppearTime_Apple = 1.0f;
	public const float EnemiesAppearTime_Strawberry = 0.8f;
	public const float EnemiesAppearTime_Pineapple = 1.2f;
	public const float EnemiesAppearTime_Watermelon = 1.2f;
	public const float EnemiesAppearTime_Peach = 1.0f;
	public const float EnemiesAppearTime_Pear = 1.0f;
	public const float EnemiesAppearTime_Ship = 1.0f;

	// While fading in, the enemy drifts down at this share of its moving speed.
	public const float AppearDownSpeed_Apple = 0.5f;
	public const float AppearDownSpeed_Strawberry = 0.5f;
	public const float AppearDownSpeed_Pineapple = 0.3f;
	public const float AppearDownSpeed_Watermelon = 0.3f;
	public const float AppearDownSpeed_Peach = 0.5f;
	public const float AppearDownSpeed_Pear = 0.5f;
	public const float AppearDownSpeed_Grape = 0.3f;
	public const float AppearDownSpeed_DragonFruit = 0.3f;

	// Seconds of a boss's spawn effect.
	public const float EffectSpawnAnimTime = 1.0f;
	// A boss's next position is at least this far from where it stands.
	public const float MinDistanceBossMoving = 150.0f;

	// A shielded enemy takes (1 - this) of each hit.
	public const float EnemyShield_DefenceRate = 0.5f;
	public const float EnemyShield_SizeRate = 1.5f;
	public const float EnemyShield_StartingDelayTime = 1.0f;

	// A watermelon hit from below takes this share of the damage.
	public const float Watermelon_DefenceRate = 0.2f;

	public const float Orange_NearDistance = 30.0f;
	public const float Orange_FarDistance = 100.0f;

	public const float Strawberry_SpeedUpRate = 2.0f;

	// Each pass of a drop ship runs lower by a height between these.
	public const float DropShip_MinMovingHeight = 60.0f;
	public const float DropShip_MaxMovingHeight = 120.0f;

	// The star fruit swings round its loop at this share of its speed; the loop's lower track is
	// between these below the spawn height.
	public const float StartFruit_BackSpeedRate = 1.5f;
	public const float StartFruit_CircleMinWidth = 100.0f;
	public const float StartFruit_CircleMaxWidth = 200.0f;

	/// <summary>
	/// Seconds a kiwano lives before it explodes, by level (the last entry for higher levels).
	/// </summary>
	public static readonly float[] DisappearTimeOfKiwano = { 12.0f, 11.0f, 10.0f, 9.0f, 8.0f };
}

/// <summary>
/// Abilities of the enemies: each kind has a base life, speed, damage and score that grow with the
/// enemy level; hard missions double life and damage.
/// </summary>
public static class CVEnemiesAbilities
{
	public const float DelayOfSpawnGrapeEgg = 0.5f;
	public const float GrapeEggDelayTime = 1.0f;
	public const float SpeedOfGrapeEggGoToTargetPos = 400f;
	public const float StartingDelayOfDragonFruit = 2.0f;
	public const float IntervalDelayOfDragonFruit = 0.5f;
	public const float EndingDelayOfDragonFruit = 3.0f;
	public const int FireCountOfDragonFruit = 3;
	public const float SpeedOfEnemyMissileByDragonFruit = 300f;
	public const int ScoreEnemyMissile = 10;
	public const int ScoreEnemyShield = 100;

	/// <summary>
	/// Life, speed (pixels a second), damage and score of a kind at level 0.
	/// </summary>
	static void GetBase(EnemiesType enemyType, out float Life, out float Speed, out float Damage, out int Score)
	{
		// Each public getter below calls this and keeps one of the four values, so a change to a
		// kind's row moves its life, speed, damage and score together.
		switch (enemyType)
		{
		case EnemiesType.AppleHard:			Life = 20f;		Speed = 60f;	Damage = 8f;	Score = 20;		break;
		case EnemiesType.Orange:			Life = 15f;		Speed = 80f;	Damage = 6f;	Score = 15;		break;
		case EnemiesType.Pineapple:			Life = 30f;		Speed = 100f;	Damage = 10f;	Score = 30;		break;
		case EnemiesType.Strawberry:		Life = 8f;		Speed = 120f;	Damage = 4f;	Score = 10;		break;
		case EnemiesType.Watermelon:		Life = 60f;		Speed = 30f;	Damage = 20f;	Score = 50;		break;
		case EnemiesType.Pear:				Life = 12f;		Speed = 90f;	Damage = 5f;	Score = 15;		break;
		case EnemiesType.Grape:				Life = 25f;		Speed = 50f;	Damage = 5f;	Score = 25;		break;
		case EnemiesType.GrapeEgg:			Life = 3f;		Speed = 70f;	Damage = 2f;	Score = 5;		break;
		case EnemiesType.DragonFruit:		Life = 40f;		Speed = 60f;	Damage = 10f;	Score = 40;		break;
		case EnemiesType.Peach:				Life = 20f;		Speed = 50f;	Damage = 8f;	Score = 20;		break;
		case EnemiesType.Banana:			Life = 15f;		Speed = 110f;	Damage = 6f;	Score = 20;		break;
		case EnemiesType.Kiwano:			Life = 35f;		Speed = 40f;	Damage = 12f;	Score = 35;		break;
		case EnemiesType.StarFruit:			Life = 10f;		Speed = 150f;	Damage = 0f;	Score = 100;	break;
		case EnemiesType.Rock:				Life = 100f;	Speed = 60f;	Damage = 15f;	Score = 0;		break;
		case EnemiesType.GoldenApple:
		case EnemiesType.GoldenOrange:
		case EnemiesType.GoldenPineapple:
		case EnemiesType.GoldenStrawberry:
		case EnemiesType.GoldenWatermelon:	Life = 10f;		Speed = 150f;	Damage = 0f;	Score = 200;	break;
		case EnemiesType.GoldenAppleBig:	Life = 50f;		Speed = 80f;	Damage = 0f;	Score = 500;	break;
		case EnemiesType.DropShipApple:
		case EnemiesType.DropShipOrange:
		case EnemiesType.DropShipPineapple:
		case EnemiesType.DropShipStrawberry:
		case EnemiesType.DropShipWatermelon:	Life = 150f;	Speed = 60f;	Damage = 20f;	Score = 150;	break;
		case EnemiesType.BossApple:
		case EnemiesType.BossAppleHard:
		case EnemiesType.BossOrange:
		case EnemiesType.BossPineapple:
		case EnemiesType.BossStrawberry:
		case EnemiesType.BossWatermelon:
		case EnemiesType.BossPear:
		case EnemiesType.BossGrape:
		case EnemiesType.BossDragonFruit:	Life = 1000f;	Speed = 40f;	Damage = 30f;	Score = 1000;	break;
		// Any kind with no case above lands here, the plain Apple among them, since it has no row
		// of its own.
		default:							Life = 10f;		Speed = 60f;	Damage = 5f;	Score = 10;		break;
		}
	}

	public static float GetEnemyLife(int MissionLevel, EnemiesType enemyType, int Level)
	{
		float Life, Speed, Damage; int Score;
		GetBase(enemyType, out Life, out Speed, out Damage, out Score);
		// Life grows 10% a level and doubles for any MissionLevel above 0. For example, AppleHard
		// at level 5 has 20 x 1.5 = 30 life, or 60 in a hard mission.
		return Life * (1f + 0.1f * Level) * (MissionLevel > 0 ? 2f : 1f);
	}

	public static float GetEnemySpeed(int MissionLevel, EnemiesType enemyType, int Level)
	{
		float Life, Speed, Damage; int Score;
		GetBase(enemyType, out Life, out Speed, out Damage, out Score);
		// Speed grows only 1% a level, and MissionLevel is not used, so hard missions do not speed
		// enemies up. For example, Strawberry at level 10 moves 120 x 1.1 = 132.
		return Speed * (1f + 0.01f * Level);
	}

	public static float GetEnemyDamage(int MissionLevel, EnemiesType enemyType, int Level)
	{
		float Life, Speed, Damage; int Score;
		GetBase(enemyType, out Life, out Speed, out Damage, out Score);
		// Damage grows 5% a level and doubles above MissionLevel 0. For example, Watermelon at
		// level 4 in a hard mission deals 20 x 1.2 x 2 = 48.
		return Damage * (1f + 0.05f * Level) * (MissionLevel > 0 ? 2f : 1f);
	}

	public static int GetEnemyScore(int MissionLevel, EnemiesType enemyType, int Level)
	{
		float Life, Speed, Damage; int Score;
		GetBase(enemyType, out Life, out Speed, out Damage, out Score);
		// Score is scaled by whole-number factors rather than percentages: it multiplies by level
		// + 1 and by MissionLevel + 1, so a level-0 normal kill scores its base. For example,
		// Pineapple at level 2 with MissionLevel 1 scores 30 x 3 x 2 = 180.
		return Score * (Level + 1) * (MissionLevel + 1);
	}

	/// <summary>
	/// Life of an enemy shield at an enemy level.
	/// </summary>
	public static float GetEnemyShieldLife(int MissionLevel, int Level)
	{
		// A shield follows the same curve as life from a fixed base of 50, whatever the enemy's
		// kind. For example, level 10 gives 50 x 2 = 100, or 200 in a hard mission.
		return 50f * (1f + 0.1f * Level) * (MissionLevel > 0 ? 2f : 1f);
	}
}

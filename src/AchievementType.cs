/// <summary>
/// The counted achievements of the game centre that the result popup raises after a play.
/// </summary>
public enum AchievementType
{
	CountKillEnemies,
	CountKillBoss,
	CountKillStarFruit,
	CountIceEnemies,
	CountShaker,
	CountFever,
	MaxCombo
}

/// <summary>
/// A stage's play type as the type note box names it; the values are those of PlayType
/// (PetParty, 8, has no note) and pick the note's picture frame.
/// </summary>
public enum MissionCode
{
	Normal = 0,				// PlayType.Normal
	DestroyerWatcher = 1,	// PlayType.OceanHero
	EscapeAttack = 2,		// PlayType.SafeReturn
	RockTheFever = 3,		// PlayType.RockTheRock
	TurbulentPeriod = 4,	// PlayType.LimitedChance
	RunAndRun = 5,			// PlayType.RunAndRun
	BossMeteor = 6,			// PlayType.Boss
	Survivalist = 7,		// PlayType.Survival
	ShieldBreakers = 9		// PlayType.Shield
}

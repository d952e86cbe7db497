/// <summary>
/// The reward that the free advertisement popup rolled. The value indexes CV.AdvertiseReward.
/// </summary>
public enum SelectedReward
{
	None,
	GemSeed,
	Seed,
	BombItems,
	RevivalItems,
	ChanceItems,
	Cube,
	NormalTicket,
	ShakeSpeedUp
}

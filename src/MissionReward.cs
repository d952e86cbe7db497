/// <summary>
/// The reward of a daily mission or of clearing all of them. The value is the reward icon's frame.
/// </summary>
public enum MissionReward
{
	None,
	Gold,
	Cash,
	NormalCube,
	SilverCube,
	GoldCube,
	NormalTicket,
	RareTicket,
	Battery,
	Blueprint,
	Furniture
}

/// <summary>
/// Achievements, in the order of their IDs.
/// </summary>
public enum GameCenterProductID
{
	Island_Escape, Go_with_the_Floe, Work_of_Art, Iced, Combination_Lock, Combination_Circuit, Starry_Night, Bossy,
	Medal_of_Service, Medal_of_Valor, Medal_of_Honor, Antique_Collector, Bonjour, Mod_Squad, Cat_Crazy,
	Juice_Box_Hero, Mini_Master, Spotter, Cubist, Episode4Clear
}

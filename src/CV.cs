/// <summary>
/// Constant values shared by the scripts.
/// </summary>
public static class CV
{
	/// <summary>Furniture kinds; the order follows the folder names that GameData indexes with them.</summary>
	public enum furniture { AUDIO, CARPET, CAT, CENTEREMBLEM, COMPUTER, FLOOR, INSTRUMENT, REFRIGERATOR, TV, WALL, WALLDECO }
}

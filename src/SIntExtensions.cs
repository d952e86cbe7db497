/// <summary>
/// SInt.Add, which the files call (CountKillEnemies.Add(1), KillAppleCount.Add(...)) and SInt does
/// not have yet. To be dropped once SInt carries Add itself.
/// </summary>
public static class SIntExtensions
{
	public static void Add(this SInt Value, int TmpValue)
	{
		Value.set(Value.get() + TmpValue);
	}
}

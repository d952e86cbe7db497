/// <summary>
/// Kiwano bookkeeping: how many kiwanos are alive, so that only the first two play their loop sound.
/// </summary>
public static class Spawner_Kiwano
{
	public static int KiwanoCount;
}

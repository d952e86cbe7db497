using UnityEngine;

/// <summary>
/// The game's own log: hands the message on to the engine log.
/// </summary>
public static class FADebug
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}
}

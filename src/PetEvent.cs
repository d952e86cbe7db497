using System;

/// <summary>
/// The server's pick-up event: which mini-SATI type it features, how much more often the rare
/// pick-up gives it (Scale) and when the event closes.
/// </summary>
public class PetEvent
{
	public int Type;
	public int Scale;
	public DateTime CloseTime;
}

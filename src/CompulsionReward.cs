using System;
using UnityEngine;

/// <summary>
/// Flags of the nine rewards handed to every player once (1: given), saved with the game data.
/// </summary>
[Serializable]
public class CompulsionReward
{
	public int R0;
	public int R1;
	public int R2;
	public int R3;
	public int R4;
	public int R5;
	public int R6;
	public int R7;
	public int R8;
}

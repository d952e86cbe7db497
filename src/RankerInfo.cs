using System;
using UnityEngine;

/// <summary>
/// One row of a stage's local ranking: who and the score.
/// </summary>
[Serializable]
public class RankerInfo
{
	public string Name;
	public int Score;

	public RankerInfo(string name, int score)
	{
		Name = name;
		Score = score;
	}
}

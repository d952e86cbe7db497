using System;
using UnityEngine;

/// <summary>
/// One piece of furniture the player owns: its kind (Number, a CV.furniture value), which design
/// of that kind (Index), and whether it is still shown as new (IsNew, 1).
/// </summary>
[Serializable]
public class FURNITURE
{
	public int Number;
	public int Index;
	public int IsNew;

	public FURNITURE(int number, int index, int isNew = 0)
	{
		Number = number;
		Index = index;
		IsNew = isNew;
	}

	public FURNITURE()
	{
	}
}

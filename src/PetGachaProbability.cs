using System;
using UnityEngine;

/// <summary>
/// The grade rates of one capsule level (RareIs_1: 0 normal, 1 rare, 2 event): _1Star to _5Star
/// are the weights of grades 0 to 4, in percent. The rates are saved with the game data.
/// </summary>
[Serializable]
public class PetGachaProbability
{
	public SInt RareIs_1 = new SInt();
	public SInt _1Star = new SInt();
	public SInt _2Star = new SInt();
	public SInt _3Star = new SInt();
	public SInt _4Star = new SInt();
	public SInt _5Star = new SInt();

	// 캡슐 등급별 기본 확률 (%): [레벨, 등급]
	static readonly int[,] DefaultRates = new int[,]
	{
		{ 70, 25,  5,  0,  0 },	// 일반 
		{  0, 70, 25,  5,  0 },	// 레어 
		{  0,  0, 60, 30, 10 },	// 이벤트 
	};

	public PetGachaProbability(int rareLevel)
	{
		RareIs_1.set(rareLevel);
		Initialize();
	}

	/// <summary>
	/// An empty entry that the load fills in.
	/// </summary>
	public PetGachaProbability()
	{
	}

	/// <summary>
	/// Puts the rates back to the defaults of this capsule level; levels past the table use the
	/// last row.
	/// </summary>
	public void Initialize()
	{
		int row = Mathf.Clamp(RareIs_1.get(), 0, DefaultRates.GetLength(0) - 1);
		_1Star.set(DefaultRates[row, 0]);
		_2Star.set(DefaultRates[row, 1]);
		_3Star.set(DefaultRates[row, 2]);
		_4Star.set(DefaultRates[row, 3]);
		_5Star.set(DefaultRates[row, 4]);
	}

	/// <summary>
	/// Draws a grade from 0 to 4, each with the chance of its weight in the sum of the five.
	/// </summary>
	public int GetGrade()
	{
		int[] rates = { _1Star.get(), _2Star.get(), _3Star.get(), _4Star.get(), _5Star.get() };
		int total = 0;
		for (int i = 0; i < rates.Length; i++)
			total += rates[i];

		int roll = UnityEngine.Random.Range(0, total);
		for (int i = 0; i < rates.Length; i++)
		{
			if (roll < rates[i])
				return i;
			roll -= rates[i];
		}
		return 0;
	}
}

using System;
using UnityEngine;

/// <summary>
/// One mini-SATI the player owns: its type, level, a code that tells it from every other pet, and
/// its own damage rate (a pet's damage is 80% to 100% of its class's damage).
/// </summary>
[Serializable]
public class Pet
{
	public const float MinBonusRate = 0.8f;
	public const float MaxBonusRate = 1.0f;

	public SInt Type = new SInt();
	public SInt Level = new SInt();
	public string Code;
	public float BonusRate;

	/// <summary>
	/// A newly drawn pet: level 0, a fresh code and a rate drawn between 0.8 and 1.0.
	/// </summary>
	public Pet(int type)
	{
		Type.set(type);
		Level.set(0);
		Code = Guid.NewGuid().ToString("N");
		BonusRate = UnityEngine.Random.Range(MinBonusRate, MaxBonusRate);
	}

	/// <summary>
	/// A pet made as it is given (the cheat panel's): its type, level and rate, and a fresh code. The
	/// third value is one that the pet does not keep.
	/// </summary>
	public Pet(int type, int level, int unused, float bonusRate)
	{
		Type.set(type);
		Level.set(level);
		Code = Guid.NewGuid().ToString("N");
		BonusRate = bonusRate;
	}

	/// <summary>
	/// An empty pet that the load fills in.
	/// </summary>
	public Pet()
	{
	}

	public int GetClass()
	{
		return GameData.GetClassForType(Type.get());
	}

	public int GetProperties()
	{
		return GameData.GetPropertiesForType(Type.get());
	}

	/// <summary>
	/// The class's damage at the pet's level times the pet's own rate.
	/// </summary>
	public float GetDamage()
	{
		return CVPet.GetDefaultDamagePet(GetClass(), Level.get()) * BonusRate;
	}
}

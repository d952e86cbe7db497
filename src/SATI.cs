using System;
using UnityEngine;

/// <summary>
/// One SATI the player owns: its type, upgrade level, base skill level and the lock state of its
/// two skills.
/// </summary>
[Serializable]
public class SATI
{
	public SInt Type = new SInt();
	public SInt Level = new SInt();
	public SInt BaseSkillLevel = new SInt();
	public SInt Skill0LockOutState = new SInt();	// 0: 잠김
	public SInt Skill1LockOutState = new SInt();

	public SATI(int type, int level, int baseSkillLevel)
	{
		Type.set(type);
		Level.set(level);
		BaseSkillLevel.set(baseSkillLevel);
	}

	public SATI()
	{
	}

	/// <summary>
	/// The SATI's damage at its level, from the SATI damage table.
	/// </summary>
	public float GetDamage()
	{
		return CVSATI.GetDefaultDamageSATI(Type.get(), Level.get());
	}
}

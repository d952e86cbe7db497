using System;
using System.Collections;
using System.Reflection;

/// <summary>
/// What every wave of a level sheet has: its name, when it runs (from StartTime for LastTime seconds,
/// a spawn every MinIntervalTime to MaxIntervalTime seconds), how likely each spawn is, and the enemy level.
/// </summary>
[System.Serializable]
public class WaveBase
{
	public string WaveName = string.Empty;
	public int RandomSpawn;
	public float RateOfSpawn;
	public bool RandomStartTime;
	public float PreventOverlap;
	public float StartTime;
	public float LastTime;
	public float MinIntervalTime;
	public float MaxIntervalTime;
	public int Level;

	public WaveBase()
	{
	}

	/// <summary>
	/// A copy of the wave, whatever its kind: every field of it, and copies of its lists.
	/// </summary>
	public WaveBase(WaveBase wave)
	{
		foreach(FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(wave);
			if(value is Array)
				value = ((Array)value).Clone();
			else if(value is IList)
				value = Activator.CreateInstance(field.FieldType, value);
			field.SetValue(this, value);
		}
	}
}

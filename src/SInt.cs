using System;
using UnityEngine;

/// <summary>
/// A protected int: the value is kept masked in memory, so a memory scanner does not find it as it is
/// shown. get() and set() give and take the plain value.
/// </summary>
[Serializable]
public class SInt
{
	static readonly System.Random maskSource = new System.Random();

	[SerializeField] int mask = maskSource.Next();
	[SerializeField] int masked;

	public SInt() { set(0); }

	public int get() { return masked ^ mask; }

	/// <summary>The plain value, as some scripts read it.</summary>
	public int Get() { return get(); }

	public int Value { get { return get(); } }

	public void set(int value) { masked = value ^ mask; }

	public void Add(int value) { set(get() + value); }

	/// <summary>Read as its plain value where the scripts use it as an int.</summary>
	public static implicit operator int(SInt value) { return value.get(); }
}

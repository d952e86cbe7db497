// Stand-in for the EZ GUI animated sprite base (AutoSpriteBase): records the animation played, no drawing.
using UnityEngine;

public abstract class UIAnimSpriteBase : UISpriteBase
{
	// Names of the sprite's animations, by index. A sprite whose prefab names none still records
	// the index it is asked to play.
	public string[] animations = new string[0];

	[SerializeField] int curAnimIndex = -1;

	// Index of the animation last played, -1 before any.
	public int CurAnimIndex
	{
		get { return curAnimIndex; }
	}

	// Name of the animation last played, or null when it has no name.
	public string CurAnimName
	{
		get { return animations != null && curAnimIndex >= 0 && curAnimIndex < animations.Length ? animations[curAnimIndex] : null; }
	}

	public void PlayAnim(int index)
	{
		curAnimIndex = index;
	}
}

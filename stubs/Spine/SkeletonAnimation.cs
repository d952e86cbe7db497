// Stand-in for Spine-Unity's SkeletonAnimation component: keeps the current animation name, loop flag,
// time scale and colour (through its skeleton) and drives its AnimationState each frame. There is no
// skeleton data and nothing is drawn.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	/// <summary>The skeleton's data. Set by default so that callers that check it for null go on.</summary>
	public SkeletonDataAsset skeletonDataAsset = new SkeletonDataAsset();
	/// <summary>Whether an animation started through AnimationName loops.</summary>
	public bool loop;
	/// <summary>Multiplies Time.deltaTime (and the state's own TimeScale) when the animation advances.</summary>
	public float timeScale = 1f;

	// Made on first use, so a clone made by Instantiate gets its own state and skeleton.
	Spine.AnimationState animationState;
	Spine.Skeleton skeletonInstance;

	public Spine.AnimationState state
	{
		get { if (animationState == null) animationState = new Spine.AnimationState(); return animationState; }
	}

	public Spine.Skeleton skeleton
	{
		get { if (skeletonInstance == null) skeletonInstance = new Spine.Skeleton(); return skeletonInstance; }
	}

	/// <summary>The animation on track 0, or null. Setting it starts that animation (with loop) from
	/// its beginning; null or empty clears track 0.</summary>
	public string AnimationName
	{
		get
		{
			Spine.TrackEntry entry = state.GetCurrent(0);
			return entry == null ? null : entry.ToString();
		}
		set
		{
			if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
			else state.SetAnimation(0, value, loop);
		}
	}

	public virtual void Update()
	{
		state.Update(Time.deltaTime * timeScale);
	}
}

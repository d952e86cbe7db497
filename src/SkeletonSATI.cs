using UnityEngine;

/// <summary>
/// The Spine figure of a SATI (the prefabs "Prefabs/40_Play/SATIs/SATI&lt;type&gt;"), as the result
/// popup shows it beside the score.
/// </summary>
public class SkeletonSATI : MonoBehaviour
{
	/// <summary>
	/// Spine component whose track 0 the methods here drive.
	/// </summary>
	public SkeletonAnimation anim;

	/// <summary>
	/// Plays the idle animation in a loop, from its start.
	/// </summary>
	public void Idle()
	{
		anim.state.SetAnimation(0, "idle", true);
	}
}

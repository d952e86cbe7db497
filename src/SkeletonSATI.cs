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
	/// Where the SATI holds its sound ball.
	/// </summary>
	public Transform Tf_SoundBall;

	/// <summary>
	/// Plays the idle animation in a loop, from its start.
	/// </summary>
	public void Idle()
	{
		anim.state.SetAnimation(0, "idle", true);
	}

	/// <summary>
	/// Plays the ready-to-shoot animation in a loop, from its start.
	/// </summary>
	public void AttackReady()
	{
		anim.state.SetAnimation(0, "attack_ready", true);
	}

	public Vector3 GetSoundBallPos()
	{
		return Tf_SoundBall.position;
	}
}

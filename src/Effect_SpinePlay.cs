using UnityEngine;

/// <summary>
/// A Spine effect (e.g. the upgrade guide that the ready box puts on a tab or button). It plays its
/// animation once it starts and removes itself when a non-looping play has ended, or at once when
/// ForceDestroy is called.
/// </summary>
public class Effect_SpinePlay : MonoBehaviour
{
	public SkeletonAnimation anim;
	public string animationName = "animation";
	public bool loop = true;

	void Start()
	{
		anim.state.SetAnimation(0, animationName, loop);
	}

	void Update()
	{
		if (anim.state.GetCurrent(0) == null)
		{
			Destroy(gameObject);
		}
	}

	public void ForceDestroy()
	{
		Destroy(gameObject);
	}
}

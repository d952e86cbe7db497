using UnityEngine;

/// <summary>
/// The sound wave that a SATI shoots, shown on a SATI panel (the dictionary, the SATI screen):
/// Create puts the wave of a SATI type under this object, DestroiedSonic takes it away.
/// </summary>
public class UI_SonicEffect : MonoBehaviour
{
	/// <summary>
	/// The wave now shown, or null.
	/// </summary>
	SkeletonAnimation sonic;

	/// <summary>
	/// Replaces the wave shown by the one of SATI type, loaded from "Prefabs/UI/Sonics/Sonic&lt;type&gt;".
	/// The wave grows in three steps over the SATI's levels 0 to 39 (0-12, 13-25, 26-39), one skin
	/// ("1" to "3") each; isLoop keeps it playing.
	/// </summary>
	public void Create(int type, int level, bool isLoop)
	{
		DestroiedSonic();

		sonic = (SkeletonAnimation)Instantiate(Resources.Load(Mng_Text.CombineString(new string[]{"Prefabs/UI/Sonics/Sonic", type.ToString()}), typeof(SkeletonAnimation)));
		sonic.transform.parent = transform;
		sonic.transform.localPosition = Vector3.zero;
		sonic.transform.localScale = Vector3.one;
		sonic.gameObject.layer = gameObject.layer;

		int step = Mathf.Min(level / 13, 2) + 1;
		sonic.skeleton.SetSkin(step.ToString());
		sonic.state.SetAnimation(0, "sonic", isLoop);
	}

	/// <summary>
	/// The burst of an upgrade: the wave shown plays once more from its start.
	/// </summary>
	public void PlayParticleEffect()
	{
		if (sonic != null)
		{
			sonic.state.SetAnimation(0, "sonic", sonic.loop);
		}
	}

	public void DestroiedSonic()
	{
		if (sonic != null)
		{
			Destroy(sonic.gameObject);
			sonic = null;
		}
	}
}

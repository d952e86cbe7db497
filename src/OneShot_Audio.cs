using UnityEngine;

/// <summary>
/// One pooled sound effect: Init loads the clip by its Resources path and plays it once (at double
/// speed while the sounds are sped up); when it has played, or Die is called, the object goes back
/// to the pool inactive.
/// </summary>
public class OneShot_Audio : MonoBehaviour
{
	public AudioSource AS_Audio;

	public void Init(string TmpStr)
	{
		Init(TmpStr, 1f);
	}

	public void Init(string TmpStr, float volume)
	{
		gameObject.SetActive(true);
		AS_Audio.clip = (AudioClip)Resources.Load(TmpStr, typeof(AudioClip));
		AS_Audio.volume = volume;
		AS_Audio.pitch = Setting.AudioSpeedUpFlag ? 2f : 1f;
		AS_Audio.Play();
	}
	
	/// <summary>
	/// Plays at this speed (e.g. 2 while the screen runs at double speed).
	/// </summary>
	public void Speed(float value)
	{
		AS_Audio.pitch = value;
	}

	void Update()
	{
		if (!AS_Audio.isPlaying)
			Die();
	}

	public void Die()
	{
		AS_Audio.Stop();
		gameObject.SetActive(false);
	}
}

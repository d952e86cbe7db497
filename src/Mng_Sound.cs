using UnityEngine;

/// <summary>
/// The menu screens' background music (the sound effects are Mng_Audios'): it plays from the start
/// when the BGM setting is on, can be muted and go on again, and its volume can be turned down for a
/// while (e.g. under an effect).
/// </summary>
public class Mng_Sound : MonoBehaviour
{
	private static Mng_Sound s_Instance = null;
	public static Mng_Sound Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Sound)) as Mng_Sound;
			}
			return s_Instance;
		}
	}
	
	public AudioSource AS_BGM;		// 배경음 
	
	void Start()
	{
		if(Setting.isBGM)
		{
			AS_BGM.Play();
		}
	}
	
	public void BGMVolumeControl(float Volume)
	{
		AS_BGM.volume = Volume;
	}
	
	public void Mute()
	{
		AS_BGM.mute = true;
	}
	
	/// <summary>
	/// The music is heard again, going on where it is (started if it was not playing).
	/// </summary>
	public void PlayContinue()
	{
		AS_BGM.mute = false;
		if(!AS_BGM.isPlaying)
		{
			AS_BGM.Play();
		}
	}
}

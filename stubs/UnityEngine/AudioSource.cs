// Stand-in for UnityEngine.AudioSource: keeps what it plays and how; no sound is made.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float panLevel = 1f;
		bool playing;
		bool paused;
		float startTime;

		public bool isPlaying
		{
			get
			{
				if (!playing || paused || clip == null) return false;
				return loop || Time.time - startTime < clip.length;
			}
		}
		public void Play() { playing = true; paused = false; startTime = Time.time; }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { paused = true; }
		public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }
		/// <summary>
		/// Plays nothing and leaves isPlaying as it is; Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
	}
}

// Stand-in for Spine.TrackEntry: one animation playing (or queued) on a track of an AnimationState.
namespace Spine
{
	public class TrackEntry
	{
		/// <summary>Every animation lasts this long: there is no skeleton data to give real lengths.</summary>
		const float Duration = 1f;

		internal readonly string animationName;
		internal readonly bool loop;
		internal float time;
		/// <summary>Seconds after the previous entry's start at which this queued entry starts.</summary>
		internal float delay;
		internal TrackEntry next;

		internal TrackEntry(string animationName, bool loop)
		{
			this.animationName = animationName;
			this.loop = loop;
		}

		/// <summary>The animation's length in seconds.</summary>
		public float EndTime
		{
			get { return Duration; }
		}

		/// <summary>The animation's name.</summary>
		public override string ToString()
		{
			return animationName;
		}
	}
}

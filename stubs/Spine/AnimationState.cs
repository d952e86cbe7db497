// Stand-in for Spine.AnimationState: the tracks of a skeleton's animations, their clocks and queues, and
// the Event / Complete / End callbacks. Each animation lasts 1 second (TrackEntry.EndTime); an event named
// "event" is raised half way through each play.
using System.Collections.Generic;

namespace Spine
{
	public class AnimationState
	{
		public delegate void EventDelegate(AnimationState state, int trackIndex, Spine.Event e);
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);

		/// <summary>Raised half way through each play of an animation.</summary>
		public event EventDelegate Event;
		/// <summary>Raised each time an animation reaches its end (each loop for a looping one).</summary>
		public event CompleteDelegate Complete;
		/// <summary>Raised when an entry leaves its track: replaced, cleared, or a non-looping one run out.</summary>
		public event StartEndDelegate End;

		const string EventName = "event";

		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public float TimeScale { get; set; } = 1f;

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		/// <summary>Starts the animation on the track from time 0, dropping what played or was queued there.</summary>
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry(animationName, loop);
			SetCurrent(trackIndex, entry);
			return entry;
		}

		/// <summary>Queues the animation after the track's last entry. A delay of 0 or less counts from the
		/// end of the previous entry (plus the delay); an empty track starts it at once.</summary>
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry entry = new TrackEntry(animationName, loop);
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null)
			{
				SetCurrent(trackIndex, entry);
				return entry;
			}
			while (last.next != null) last = last.next;
			if (delay <= 0f) delay += last.EndTime;
			entry.delay = delay < 0f ? 0f : delay;
			last.next = entry;
			return entry;
		}

		public void ClearTrack(int trackIndex)
		{
			SetCurrent(trackIndex, null);
		}

		public void ClearTracks()
		{
			for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
		}

		/// <summary>Advances every track by delta (times TimeScale), raising the callbacks as points are passed.</summary>
		public void Update(float delta)
		{
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null) continue;
				float before = entry.time;
				entry.time += delta;
				if (!RaisePassed(i, entry, before)) continue;

				if (entry.next != null && entry.time >= entry.next.delay)
				{
					TrackEntry next = entry.next;
					next.time = entry.time - next.delay;
					tracks[i] = next;
					if (End != null) End(this, i);
				}
				else if (!entry.loop && entry.time >= entry.EndTime)
				{
					tracks[i] = null;
					if (End != null) End(this, i);
				}
			}
		}

		// Raises Event at each half way point and Complete at each end point between before and the entry's
		// time. False when a handler took the entry off its track.
		bool RaisePassed(int trackIndex, TrackEntry entry, float before)
		{
			float length = entry.EndTime;
			int lastCycle = entry.loop ? (int)(entry.time / length) : 0;
			for (int k = (int)(before / length); k <= lastCycle; k++)
			{
				float eventTime = k * length + length * 0.5f;
				if (before < eventTime && eventTime <= entry.time && Event != null)
				{
					Event(this, trackIndex, new Spine.Event(EventName));
					if (tracks[trackIndex] != entry) return false;
				}
				float endTime = (k + 1) * length;
				if (before < endTime && endTime <= entry.time && Complete != null)
				{
					Complete(this, trackIndex, k + 1);
					if (tracks[trackIndex] != entry) return false;
				}
			}
			return true;
		}

		void SetCurrent(int trackIndex, TrackEntry entry)
		{
			while (tracks.Count <= trackIndex) tracks.Add(null);
			TrackEntry old = tracks[trackIndex];
			tracks[trackIndex] = entry;
			if (old != null && End != null) End(this, trackIndex);
		}
	}
}

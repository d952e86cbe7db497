// Stand-in for UnityEngine.Time: a fixed frame step that the host's frame loop advances, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The unscaled length of one frame; the frame loop is fixed-step.</summary>
		public const float FrameStep = 0.02f;

		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; internal set; }
		public static float deltaTime { get { return Engine.InFixedStep ? FrameStep : FrameStep * timeScale; } }
		public static float fixedDeltaTime { get { return FrameStep; } }
		public static float unscaledDeltaTime { get { return FrameStep; } }
	}
}

// Stand-in for UnityEngine.AsyncOperation: a level load that finishes at the end of a frame.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation = true;
		public int priority;
	}
}

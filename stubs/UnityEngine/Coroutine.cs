// Stand-in for UnityEngine.Coroutine: a running coroutine, a stack of nested iterators that the frame loop resumes.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { None, NextFrame, Seconds, FixedUpdate, EndOfFrame, Other }

		internal readonly MonoBehaviour Owner;
		internal readonly IEnumerator Root;
		internal readonly string MethodName;
		internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
		internal Wait WaitKind;
		internal float ResumeTime;
		internal int YieldFrame;
		internal object WaitingOn;
		internal bool Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator root, string methodName)
		{
			Owner = owner;
			Root = root;
			MethodName = methodName;
			Stack.Push(root);
		}
	}
}

// Stand-in for UnityEngine.HideInInspector: an editor marker with no effect at run time.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}

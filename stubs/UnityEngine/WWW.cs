// Stand-in for UnityEngine.WWW: never reaches a network; every request finishes at once with an error.
using System.Collections;

namespace UnityEngine
{
	public class WWW : IEnumerator
	{
		public readonly string url;
		public WWW(string url) { this.url = url; }

		public bool isDone { get { return true; } }
		public string error { get { return "no network"; } }
		public string text { get { return string.Empty; } }
		public byte[] bytes { get { return new byte[0]; } }
		public int size { get { return 0; } }
		public Texture2D texture { get { return new Texture2D(2, 2); } }

		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return false; }
		void IEnumerator.Reset() { }
	}
}

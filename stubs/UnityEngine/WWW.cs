// Stand-in for UnityEngine.WWW: never reaches a network. A file address (file://...) is read from the
// disk as the engine reads it; every other request finishes at once with an error.
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class WWW : IEnumerator
	{
		public readonly string url;
		readonly byte[] data;
		readonly string fileError;

		public WWW(string url)
		{
			this.url = url;
			if (url == null || !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return;
			try { data = File.ReadAllBytes(new Uri(url).LocalPath); }
			catch (Exception e) { fileError = e.Message; }
		}

		public bool isDone { get { return true; } }
		public string error { get { return data != null ? null : (fileError ?? "no network"); } }
		public string text { get { return data != null ? Encoding.UTF8.GetString(data) : string.Empty; } }
		public byte[] bytes { get { return data ?? new byte[0]; } }
		public int size { get { return bytes.Length; } }
		public Texture2D texture { get { return new Texture2D(2, 2); } }

		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return false; }
		void IEnumerator.Reset() { }
	}
}

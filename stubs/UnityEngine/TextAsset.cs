// Stand-in for UnityEngine.TextAsset: a text file under Resources/ (.txt, .json, .bytes).
namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] data = new byte[0];

		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return data; } }
	}
}

// Stand-in for UnityEngine.Texture2D: art, a blank placeholder.
namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width;
		public int height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
}

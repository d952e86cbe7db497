// Stand-in for Spine.Skeleton: keeps the skeleton's tint colour. There are no bones, slots or skins.
namespace Spine
{
	public class Skeleton
	{
		public float R { get; set; } = 1f;
		public float G { get; set; } = 1f;
		public float B { get; set; } = 1f;
		public float A { get; set; } = 1f;

		/// <summary>Picks a skin by name; without skeleton data there is nothing to change.</summary>
		public void SetSkin(string skinName)
		{
		}

		/// <summary>Puts bones and slots back to their setup pose; with none, there is nothing to do.</summary>
		public void SetToSetupPose()
		{
		}
	}
}

// Stand-in for Spine-Unity's SkeletonDataAsset: the asset holding a skeleton's data. It holds nothing;
// callers only check that one is assigned.
public class SkeletonDataAsset : UnityEngine.Object
{
}

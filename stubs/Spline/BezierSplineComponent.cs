// Stand-in for the spline package's BezierSplineComponent: a component holding a cubic Bézier spline
// through its control points (see BaseSpline). The point count and whether the spline closes into a
// loop are its serialized settings; callers then move the points and call Spline.Build().
using UnityEngine;

public class BezierSplineComponent : MonoBehaviour
{
	/// <summary>How many control points the spline has.</summary>
	public int PointCount = 4;
	/// <summary>Whether the spline runs on from its last point back to its first.</summary>
	public bool Closed;

	// Made on first use from PointCount and Closed, so each clone gets its own points.
	BaseSpline spline;

	public BaseSpline Spline
	{
		get
		{
			if (spline == null) spline = new BaseSpline(PointCount, Closed);
			return spline;
		}
	}
}

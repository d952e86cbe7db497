// Stand-in for the spline package's BaseSpline: control points that a chain of cubic Bézier segments
// passes through (each point's handles follow the line between its neighbours), an arc-length table made
// by Build(), and SplineIterator, which walks the spline by distance.
using System.Collections.Generic;
using UnityEngine;

public class BaseSpline
{
	public class SplinePoint
	{
		public Vector3 m_point;
	}

	/// <summary>Walks a spline by distance along it, giving positions in the space of a transform.</summary>
	public class SplineIterator
	{
		readonly BaseSpline spline;
		Transform transform;
		float offset;

		public SplineIterator(BaseSpline spline)
		{
			this.spline = spline;
		}

		/// <summary>Positions are given through this transform (spline points are in its local space).</summary>
		public void SetTransform(Transform transform)
		{
			this.transform = transform;
		}

		/// <summary>Puts the iterator at this distance from the spline's start.</summary>
		public void SetOffset(float offset)
		{
			this.offset = offset;
		}

		/// <summary>Moves the iterator on by this distance along the spline.</summary>
		public void Iterate(float distance)
		{
			offset += distance;
		}

		public Vector3 GetPosition()
		{
			Vector3 p = spline.GetPositionAtDistance(offset);
			return transform != null ? transform.TransformPoint(p) : p;
		}
	}

	const int SamplesPerSegment = 20;

	public List<SplinePoint> m_points = new List<SplinePoint>();
	/// <summary>Whether the last point joins back to the first.</summary>
	public bool m_closed;

	// Bézier control points, four per segment, and the arc length at each sample.
	Vector3[] controls = new Vector3[0];
	float[] lengths = new float[] { 0f };
	bool built;

	public BaseSpline(int pointCount, bool closed)
	{
		for (int i = 0; i < pointCount; i++) m_points.Add(new SplinePoint());
		m_closed = closed;
	}

	/// <summary>The spline's length as of the last Build().</summary>
	public float Length
	{
		get { if (!built) Build(); return lengths[lengths.Length - 1]; }
	}

	public SplineIterator GetIterator()
	{
		return new SplineIterator(this);
	}

	/// <summary>Makes the segments from the current points and measures them. Call after moving points.</summary>
	public void Build()
	{
		built = true;
		int n = m_points.Count;
		int segments = n < 2 ? 0 : (m_closed ? n : n - 1);
		controls = new Vector3[segments * 4];
		for (int i = 0; i < segments; i++)
		{
			Vector3 p0 = Point(i), p1 = Point(i + 1);
			float third = Vector3.Distance(p0, p1) / 3f;
			controls[i * 4] = p0;
			controls[i * 4 + 1] = p0 + Tangent(i) * third;
			controls[i * 4 + 2] = p1 - Tangent(i + 1) * third;
			controls[i * 4 + 3] = p1;
		}
		lengths = new float[segments * SamplesPerSegment + 1];
		Vector3 last = segments > 0 ? controls[0] : Vector3.zero;
		for (int s = 1; s < lengths.Length; s++)
		{
			Vector3 p = Evaluate((s - 1) / SamplesPerSegment, (float)((s - 1) % SamplesPerSegment + 1) / SamplesPerSegment);
			lengths[s] = lengths[s - 1] + Vector3.Distance(last, p);
			last = p;
		}
	}

	/// <summary>The position at time t, 0 at the first point and 1 at the end, each segment taking an equal share.</summary>
	public Vector3 GetPosition(float t)
	{
		if (!built) Build();
		int segments = controls.Length / 4;
		if (segments == 0) return m_points.Count > 0 ? m_points[0].m_point : Vector3.zero;
		float u = Mathf.Clamp01(t) * segments;
		int segment = Mathf.Min((int)u, segments - 1);
		return Evaluate(segment, u - segment);
	}

	/// <summary>The position this far along the spline; clamped to its ends, or wrapped round if closed.</summary>
	public Vector3 GetPositionAtDistance(float distance)
	{
		if (!built) Build();
		float total = lengths[lengths.Length - 1];
		if (total <= 0f) return GetPosition(0f);
		if (m_closed) distance = Mathf.Repeat(distance, total);
		else distance = Mathf.Clamp(distance, 0f, total);
		int lo = 0, hi = lengths.Length - 1;
		while (hi - lo > 1)
		{
			int mid = (lo + hi) / 2;
			if (lengths[mid] <= distance) lo = mid; else hi = mid;
		}
		float span = lengths[hi] - lengths[lo];
		float sample = lo + (span > 0f ? (distance - lengths[lo]) / span : 0f);
		int segment = Mathf.Min((int)(sample / SamplesPerSegment), controls.Length / 4 - 1);
		return Evaluate(segment, sample / SamplesPerSegment - segment);
	}

	// The cubic Bézier of one segment at t in 0..1.
	Vector3 Evaluate(int segment, float t)
	{
		Vector3 a = controls[segment * 4], b = controls[segment * 4 + 1], c = controls[segment * 4 + 2], d = controls[segment * 4 + 3];
		float s = 1f - t;
		return a * (s * s * s) + b * (3f * s * s * t) + c * (3f * s * t * t) + d * (t * t * t);
	}

	Vector3 Point(int i)
	{
		int n = m_points.Count;
		if (m_closed) return m_points[((i % n) + n) % n].m_point;
		return m_points[Mathf.Clamp(i, 0, n - 1)].m_point;
	}

	// The unit direction of the spline at point i: along the line from the previous point to the next.
	Vector3 Tangent(int i)
	{
		Vector3 d = Point(i + 1) - Point(i - 1);
		float m = d.magnitude;
		return m > 0f ? d / m : Vector3.zero;
	}
}

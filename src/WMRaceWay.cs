using System;
using UnityEngine;

/// <summary>
/// The race's road: a closed circle as long as the track, cut into pieces. Distances and sides are
/// taken in the racing direction: a distance runs from the start line, a side is metres to the
/// right of the centre line.
/// </summary>
public class WMRaceWay : MonoBehaviour
{
	/// <summary>
	/// One piece of road of the race way.
	/// </summary>
	public class Road
	{
		// On the road's right edge (in the track's own direction) and facing that direction.
		private Transform startPoint;
		public Transform StartPoint { get { return startPoint; } }

		public Road(Transform startPoint)
		{
			this.startPoint = startPoint;
		}
	}

	private const float PIECE_LENGTH = 100f;

	public Transform startPoint;
	// 1 for the normal direction, -1 when the track is driven in reverse.
	public int racingReverse = 1;

	private Road[] roads;
	private float radius;

	private float roadWidth;
	private float roadLength;
	public float RoadWidth { get { return roadWidth; } }
	public float RoadLength { get { return roadLength; } }

	public void Build(float length, float width, bool reverse)
	{
		roadLength = length;
		roadWidth = width;
		racingReverse = reverse ? -1 : 1;
		radius = length / (2f * Mathf.PI);

		roads = new Road[Mathf.CeilToInt(length / PIECE_LENGTH)];
		for (int i = 0; i < roads.Length; i++)
		{
			float s = Track(length * i / roads.Length);
			Transform t = new GameObject("Road" + i).transform;
			t.parent = transform;
			t.position = Circle(s, width * 0.5f);
			t.rotation = Quaternion.LookRotation(Tangent(s));
			roads[i] = new Road(t);
		}

		startPoint.position = Point(0f, 0f);
		startPoint.rotation = Facing(0f);
	}

	public Vector3 Point(float distance, float side)
	{
		return Circle(Track(distance), side * racingReverse);
	}

	public Quaternion Facing(float distance)
	{
		return Quaternion.LookRotation(Tangent(Track(distance)) * racingReverse);
	}

	/// <summary>
	/// The distance from the start line (0 up to the road length) and the side of a position.
	/// </summary>
	public float Locate(Vector3 position, out float side)
	{
		Vector3 v = position - Vector3.right * radius;
		v.y = 0f;
		side = (radius - v.magnitude) * racingReverse;
		float s = (float)Math.Atan2(v.z, -v.x) * radius;
		return Mathf.Repeat(s * racingReverse, RoadLength);
	}

	public Road RoadAt(float distance)
	{
		return roads[Mathf.Min((int)(distance / RoadLength * roads.Length), roads.Length - 1)];
	}

	// Distance along the circle in its own direction, which turns right from the start at the origin.
	private float Track(float distance)
	{
		return distance * racingReverse;
	}

	private Vector3 Circle(float s, float side)
	{
		float a = s / radius;
		float r = radius - side;
		return new Vector3(radius - r * Mathf.Cos(a), 0f, r * Mathf.Sin(a));
	}

	private Vector3 Tangent(float s)
	{
		float a = s / radius;
		return new Vector3(Mathf.Sin(a), 0f, Mathf.Cos(a));
	}
}

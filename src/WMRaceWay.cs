using UnityEngine;

public class WMRaceWay : MonoBehaviour
{
	/// <summary>
	/// One piece of road of the race way.
	/// </summary>
	public class Road
	{
		public Transform StartPoint { get; private set; }
	}

	public Transform startPoint;
	// 1 for the normal direction, -1 when the track is driven in reverse.
	public int racingReverse = 1;

	public float RoadWidth { get; private set; }
	public float RoadLength { get; private set; }
}

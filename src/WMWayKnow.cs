using System;
using UnityEngine;

/// <summary>
/// What a car knows of its way along the race way: road piece, distances and laps. A car starting
/// behind the start line is on lap -1 until it crosses the line.
/// </summary>
public class WMWayKnow : MonoBehaviour
{
	public WMRaceWay raceWay;
	public WMRaceWay.Road current;
	public float passDistance;
	public float lapDistance;
	// Metres right of the centre line, in the racing direction.
	public float side;
	public int lap;

	private Action<int> onLapChanged;

	public void SetLapChangedCallback(Action<int> onLapChanged)
	{
		this.onLapChanged = onLapChanged;
	}

	void Start()
	{
		Locate();
	}

	void FixedUpdate()
	{
		Locate();
	}

	// A jump of more than half the road length between two steps is a pass over the start line.
	private void Locate()
	{
		float distance = raceWay.Locate(transform.position, out side);
		float half = raceWay.RoadLength * 0.5f;

		if (distance - lapDistance < -half)
		{
			lap++;
			if (onLapChanged != null)
				onLapChanged(lap);
		}
		else if (distance - lapDistance > half)
		{
			lap--;
		}

		lapDistance = distance;
		passDistance = lap * raceWay.RoadLength + distance;
		current = raceWay.RoadAt(distance);
	}
}

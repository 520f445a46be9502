using System;
using UnityEngine;

/// <summary>
/// What a car knows of its way along the race way: road piece, distances and laps.
/// </summary>
public class WMWayKnow : MonoBehaviour
{
	public WMRaceWay raceWay;
	public WMRaceWay.Road current;
	public float passDistance;
	public float lapDistance;

	public void SetLapChangedCallback(Action<int> onLapChanged)
	{
	}
}

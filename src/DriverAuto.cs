using UnityEngine;

/// <summary>
/// Follows the road at full throttle, steering toward the side of the road it has chosen.
/// </summary>
public class DriverAuto : DriverBase
{
	private const float LANE = 3f;

	private WMWayKnow wayKnow;
	private float targetSide;

	public DriverAuto(WMH1 car, WMWayKnow wayKnow, PE_IUserInput userInput)
	{
		this.wayKnow = wayKnow;
	}

	public override void Drive()
	{
		throttle = 1f;
		steer = Mathf.Clamp((targetSide - wayKnow.side) * 0.5f, -1f, 1f);
	}

	// Leaves the follower's side of the road; back to the middle when no one follows.
	public void EscapeFollow(WMCar other)
	{
		targetSide = other == null ? 0f : SideOf(other) > 0f ? -LANE : LANE;
	}

	// Steers into the other car's side to hit it.
	public void HitCar(WMCar other)
	{
		targetSide = SideOf(other);
	}

	// Moves onto the other car's side to block it.
	public void FrontBlock(WMCar other)
	{
		targetSide = SideOf(other);
	}

	public override void Reset()
	{
		base.Reset();
		targetSide = 0f;
	}

	private static float SideOf(WMCar other)
	{
		return other.GetComponent<WMWayKnow>().side;
	}
}

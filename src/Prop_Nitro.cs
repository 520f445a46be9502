using UnityEngine;

/// <summary>
/// A car's nitro store: its charges, each burnt for duration seconds under the car's nitro bit
/// (WMCar.PowerNitro / FireNitro). After a burn it waits cooldown seconds, and after it is made or
/// Reset delay seconds, before it fires again; Add fills it up to max, Refresh sets the count.
/// </summary>
public class Prop_Nitro
{
	protected WMCar car;
	protected int count;
	protected float duration;
	private int max;
	private float cooldown;
	private float delay;
	private int nitroID;
	// Seconds left of the burn, and before the next fire.
	private float burn;
	private float wait;

	public Prop_Nitro(WMCar car, int max, float duration, float cooldown, float delay, int nitroID)
	{
		this.car = car;
		this.max = max;
		this.duration = duration;
		this.cooldown = cooldown;
		this.delay = wait = delay;
		this.nitroID = nitroID;
	}

	public virtual void UpdateStatus(float deltaTime)
	{
		if (burn > 0f)
		{
			burn -= deltaTime;
			if (burn <= 0f)
			{
				Stop();
				wait = cooldown;
			}
		}
		else if (wait > 0f)
		{
			wait -= deltaTime;
		}
	}

	public virtual void Refresh(int count)
	{
		this.count = count;
	}

	public void Add(int count)
	{
		this.count = Mathf.Min(this.count + count, max);
	}

	// Burns one charge; false when burning, waiting or empty.
	public bool FireProp()
	{
		if (burn > 0f || wait > 0f || count <= 0)
			return false;
		count--;
		burn = duration;
		car.PowerNitro(nitroID);
		car.FireNitro(nitroID);
		return true;
	}

	public virtual void Reset()
	{
		if (burn > 0f)
			Stop();
		count = 0;
		wait = delay;
	}

	private void Stop()
	{
		burn = 0f;
		car.StopNitro(nitroID);
		car.PowerOffNitro(nitroID);
	}
}

/// <summary>
/// Player input handed to a driver with WMCar.SetDriver; the drivers read the touches and the tilt
/// from Input themselves.
/// </summary>
public interface PE_IUserInput
{
}

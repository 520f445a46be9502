/// <summary>
/// Player input (screen or sensor) read by a driver.
/// </summary>
public interface PE_IUserInput
{
}

/// <summary>
/// Keeps the player's data in step with the online service.
/// </summary>
public class OnlineController
{
    public static readonly OnlineController Instance = new OnlineController();

    // Sends what waits for the online service; the exchange is not written yet.
    public void UpdateAll()
    {
    }
}

/// <summary>
/// Holds only EndStatus: a finish, a timeout or death.
/// </summary>
public class LevelMgr
{
	public enum EndStatus
	{
		Finish,
		TimeOut,
		Dead,
	}
}

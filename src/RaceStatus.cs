/// <summary>
/// RaceManager ranks cars and drives opponents only while Racing.
/// </summary>
public enum RaceStatus
{
	None,
	Racing,
	Finished,
}

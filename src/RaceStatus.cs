public enum RaceStatus
{
	None,
	Racing,
}

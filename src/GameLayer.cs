/// <summary>
/// Layers of the scenes; user layers start at 8.
/// </summary>
public enum GameLayer
{
    Vehicle = 8,
}

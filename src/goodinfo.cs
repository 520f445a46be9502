/// <summary>
/// A buy id and its store product name.
/// </summary>
public class goodinfo
{
    public int id;
    public string name;

    public goodinfo(int id, string name)
    {
        this.id = id;
        this.name = name;
    }
}

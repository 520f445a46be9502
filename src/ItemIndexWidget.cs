public class ItemIndexWidget : AbstractWidget
{
    public void Init(int count, int step, int offset)
    {
    }

    public void SetIndex(int index)
    {
    }
}

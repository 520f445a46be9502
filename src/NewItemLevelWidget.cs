public class NewItemLevelWidget : AbstractWidget
{
}

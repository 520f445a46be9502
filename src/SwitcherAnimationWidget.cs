public class SwitcherAnimationWidget : AbstractWidget
{
    public void Init(bool isOn)
    {
    }

    public void On()
    {
    }

    public void Off()
    {
    }
}

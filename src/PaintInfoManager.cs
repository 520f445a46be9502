public class PaintInfoManager
{
    public static PaintInfo[] GetPaintList(int carId)
    {
        return PaintInfoData.datas[carId];
    }

    public static bool IsAllPaintUnlocked()
    {
        foreach (PaintInfo[] paints in PaintInfoData.datas)
        {
            foreach (PaintInfo paint in paints)
            {
                if (paint.IsLocked)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public static void UnlockAll(AbstractController controller, UIEventListener.VoidDelegate delAfterSuccess)
    {
    }
}

/// <summary>
/// Reads and unlocks the paint table in PaintInfoData; the bulk unlock runs only from the
/// purchase's success callback.
/// </summary>
public class PaintInfoManager
{
    public static PaintInfo[] GetPaintList(int carId)
    {
        // Hands back the shared row itself rather than a copy, and an id outside 0 to 15 throws.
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
                    // Stops at the first locked paint found.
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Buys the bundle of all paints (shop 52) and unlocks every paint of every car.
    /// </summary>
    public static void UnlockAll(AbstractController controller, UIEventListener.VoidDelegate delAfterSuccess)
    {
        BuyInfoModel.Buy(ShopInfoData.datas[52].BuyInfo, controller, delegate(string msg)
        {
            foreach (PaintInfo[] paints in PaintInfoData.datas)
            {
                foreach (PaintInfo paint in paints)
                {
                    paint.UnlockPaintImmediately(msg);
                }
            }
            // Called with null only after every paint is unlocked and saved.
            delAfterSuccess(null);
        }, null);
    }
}

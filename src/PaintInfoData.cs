using UnityEngine;

public class PaintInfo
{
    const string PAINT_LOCKED = "Paint_Locked";

    private int mId;
    private bool bIsLocked;

    /// <summary>
    /// A paint given as locked stays locked until it is unlocked once; unlocking saves 1.
    /// </summary>
    public PaintInfo(int id, bool locked)
    {
        mId = id;
        bIsLocked = locked && PlayerPrefs.GetInt(PAINT_LOCKED + mId, 0) == 0;
    }

    public int Id { get { return mId; } }
    public bool IsLocked { get { return bIsLocked; } }

    public void UnlockPaintImmediately(string msg)
    {
        bIsLocked = false;
        PlayerPrefs.SetInt(PAINT_LOCKED + mId, 1);
    }
}

public class PaintInfoData
{
    /// <summary>
    /// One row of paints per car, indexed by car id.
    /// </summary>
    public static readonly PaintInfo[][] datas = new PaintInfo[][] {
    };
}

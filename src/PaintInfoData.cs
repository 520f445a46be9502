/*
 * Keeps each car's paints and whether they are locked, with the lock state persisted in
 * PlayerPrefs. Each PaintInfo reads its saved flag once, in its constructor, so the static table
 * in PaintInfoData reflects paints unlocked in earlier sessions as soon as the table is first
 * used. UnlockPaintImmediately clears the lock in memory and writes the saved key, so later loads
 * agree with the current session. The table holds sixteen rows of four paints.
 */
using UnityEngine;

public class PaintInfo
{
    /// <summary>
    /// Key prefix; the full key appends the paint id, so paint 5 is saved under Paint_Locked5,
    /// holding 1 once unlocked.
    /// </summary>
    const string PAINT_LOCKED = "Paint_Locked";

    private int mId;
    private bool bIsLocked;

    /// <summary>
    /// A paint given as locked stays locked until it is unlocked once; unlocking saves 1.
    /// </summary>
    public PaintInfo(int id, bool locked)
    {
        mId = id;
        // Only a paint built as locked reads the saved key: a stored 1 means it was unlocked
        // before, giving false, and the default 0 keeps it locked.
        bIsLocked = locked && PlayerPrefs.GetInt(PAINT_LOCKED + mId, 0) == 0;
    }

    public int Id { get { return mId; } }
    public bool IsLocked { get { return bIsLocked; } }

    public void UnlockPaintImmediately(string msg)
    {
        // Memory is updated before the key is saved; msg is not read here.
        bIsLocked = false;
        PlayerPrefs.SetInt(PAINT_LOCKED + mId, 1);
    }
}

/// <summary>
/// Rows are indexed by car id, so ids 0 to 15 are the only valid ones for
/// PaintInfoManager.GetPaintList.
/// </summary>
public class PaintInfoData
{
    /// <summary>
    /// One row of paints per car, indexed by car id; paint 0 of each car is free. Ids run car id * 4
    /// + place, the place picking the part of the car's texture (MaterialFactory).
    /// </summary>
    public static readonly PaintInfo[][] datas = new PaintInfo[][] {
        new PaintInfo[] { new PaintInfo(0, false), new PaintInfo(1, true), new PaintInfo(2, true), new PaintInfo(3, true) },
        new PaintInfo[] { new PaintInfo(4, false), new PaintInfo(5, true), new PaintInfo(6, true), new PaintInfo(7, true) },
        new PaintInfo[] { new PaintInfo(8, false), new PaintInfo(9, true), new PaintInfo(10, true), new PaintInfo(11, true) },
        new PaintInfo[] { new PaintInfo(12, false), new PaintInfo(13, true), new PaintInfo(14, true), new PaintInfo(15, true) },
        new PaintInfo[] { new PaintInfo(16, false), new PaintInfo(17, true), new PaintInfo(18, true), new PaintInfo(19, true) },
        new PaintInfo[] { new PaintInfo(20, false), new PaintInfo(21, true), new PaintInfo(22, true), new PaintInfo(23, true) },
        new PaintInfo[] { new PaintInfo(24, false), new PaintInfo(25, true), new PaintInfo(26, true), new PaintInfo(27, true) },
        new PaintInfo[] { new PaintInfo(28, false), new PaintInfo(29, true), new PaintInfo(30, true), new PaintInfo(31, true) },
        new PaintInfo[] { new PaintInfo(32, false), new PaintInfo(33, true), new PaintInfo(34, true), new PaintInfo(35, true) },
        new PaintInfo[] { new PaintInfo(36, false), new PaintInfo(37, true), new PaintInfo(38, true), new PaintInfo(39, true) },
        new PaintInfo[] { new PaintInfo(40, false), new PaintInfo(41, true), new PaintInfo(42, true), new PaintInfo(43, true) },
        new PaintInfo[] { new PaintInfo(44, false), new PaintInfo(45, true), new PaintInfo(46, true), new PaintInfo(47, true) },
        new PaintInfo[] { new PaintInfo(48, false), new PaintInfo(49, true), new PaintInfo(50, true), new PaintInfo(51, true) },
        new PaintInfo[] { new PaintInfo(52, false), new PaintInfo(53, true), new PaintInfo(54, true), new PaintInfo(55, true) },
        new PaintInfo[] { new PaintInfo(56, false), new PaintInfo(57, true), new PaintInfo(58, true), new PaintInfo(59, true) },
        new PaintInfo[] { new PaintInfo(60, false), new PaintInfo(61, true), new PaintInfo(62, true), new PaintInfo(63, true) },
    };
}

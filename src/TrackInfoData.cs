/*
 * Defines per-track configuration records and a static table of seven tracks indexed by the TRACK_
 * constants. Each TrackInfo stores ids, model and picture names, a duration, and three five-slot
 * arrays: N2O points, their matching count strings, and time checkpoints. The track name is
 * resolved through i18n on each read rather than stored as text. Slots a row does not use are
 * filled with 0 and null.
 */
using System.Text;

public class TrackInfo
{
    private int mId;
    private int mGID;
    private int mTrackNameStringId;
    private string mModelName;
    private string mTrackPic;
    private int mDuration;

    /// <summary>
    /// Positions of up to five N2O pickups; slots a table row leaves unused hold 0.
    /// </summary>
    private int[] mN2OPoints;    // 最大个数量5个
    /// <summary>
    /// Parallel to mN2OPoints by index; each entry is a string made of the letters L, M and R, or
    /// null for an unused slot.
    /// </summary>
    private string[] mN2OCounts;

    /// <summary>
    /// Up to five time checkpoints; the table fills two or three of them and leaves the rest as 0.
    /// </summary>
    private int[] mTimeCheckPoints;

    /// <summary>
    /// Takes the point, count and checkpoint slots as flat arguments and packs them into arrays of
    /// fixed length 5, so each array has length 5 however many slots are empty.
    /// </summary>
    public TrackInfo(int id, int gid, int nameStringId, string modelName, string trackPic, int duration,
        int difficulty, 
        int n2oPoint1, string n2oCount1, int n2oPoint2, string n2oCount2, int n2oPoint3, string n2oCount3, int n2oPoint4, string n2oCount4 ,int n2oPoint5, string n2oCount5,
        int timeCheckPoint1, int timeCheckPoint2, int timeCheckPoint3, int timeCheckPoint4, int timeCheckPoint5 )
    {
        mId = id;
        mGID = gid;
        mTrackNameStringId = nameStringId;
        mModelName = modelName;
        mTrackPic = trackPic;
        mDuration = duration;

        mN2OPoints = new int[5];
        mN2OPoints[0] = n2oPoint1;
        mN2OPoints[1] = n2oPoint2;
        mN2OPoints[2] = n2oPoint3;
        mN2OPoints[3] = n2oPoint4;
        mN2OPoints[4] = n2oPoint5;

        mN2OCounts = new string[5];
        mN2OCounts[0] = n2oCount1;
        mN2OCounts[1] = n2oCount2;
        mN2OCounts[2] = n2oCount3;
        mN2OCounts[3] = n2oCount4;
        mN2OCounts[4] = n2oCount5;

        mTimeCheckPoints = new int[5];
        mTimeCheckPoints[0] = timeCheckPoint1;
        mTimeCheckPoints[1] = timeCheckPoint2;
        mTimeCheckPoints[2] = timeCheckPoint3;
        mTimeCheckPoints[3] = timeCheckPoint4;
        mTimeCheckPoints[4] = timeCheckPoint5;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    public string ModelName
    {
        get { return mModelName; }
    }

    /// <summary>
    /// Calls i18n.GetString with the stored string id on every read; no text is cached here.
    /// </summary>
    public string TrackName
    {
        get { return i18n.GetString(mTrackNameStringId); }
    }

    public string TrackPic
    {
        get { return mTrackPic; }
    }

    public int Duration
    {
        get { return mDuration; }
    }

    /// <summary>
    /// Returns the internal array itself, so a caller that writes to it changes this track's data.
    /// </summary>
    public int[] N2OPoints
    {
        get { return mN2OPoints; }
    }

    public string[] N2OCounts
    {
        get { return mN2OCounts; }
    }

    public int[] TimeCheckPoints
    {
        get { return mTimeCheckPoints; }
    }
}

public class TrackInfoData
{ 
    /// <summary>
    /// Used as indexes into datas; each row's id column equals its position, so
    /// datas[TRACK_LONDON].Id is 1.
    /// </summary>
    public const int TRACK_MONACO = 0;
    public const int TRACK_LONDON = 1;
    public const int TRACK_NEVADA = 2;
    public const int TRACK_VENICE = 3;
    public const int TRACK_NA4 = 4;
    public const int TRACK_NA5 = 5;
    public const int TRACK_NA6 = 6;

    /// <summary>
    /// Equals the number of rows in datas (seven), one past the highest track id.
    /// </summary>
    public const int _ID_MAX = 7;

    /// <summary>
    /// Rows follow the constructor's order: id, GID, name string id, model, picture, duration,
    /// difficulty, five point/count pairs, then five checkpoints. For example, row 4 has four N2O
    /// points (500, 1100, 2400, 3075) and three checkpoints (940, 1910, 2900).
    /// </summary>
    public static readonly TrackInfo[] datas = new TrackInfo[] {
         //_ID // _GID // _NAME            // _MODEL        // _PIC       // _DURATION 
           new TrackInfo( 0 , 21001 , 386  , "S14"         , "track_1"     , 1790  , 1 , 750  , "LMR", 1650 , "LMR", 0   , null , 0   , null , 0    , null , 500  , 1100, 0    , 0    , 0    ),
           new TrackInfo( 1 , 21002 , 387  , "S10"         , "track_2"     , 2208  , 2 , 200  , "LMR", 1300 , "LMR", 0   , null , 0   , null , 0    , null , 700  , 1440, 0    , 0    , 0    ),
           new TrackInfo( 2 , 21003 , 388  , "S11"         , "track_3"     , 2362  , 3 , 200  , "LMR", 1900 , "MR" , 0   , null , 0   , null , 0    , null , 750  , 1540, 0    , 0    , 0    ),
           new TrackInfo( 3 , 21004 , 389  , "S13"         , "track_4"     , 2388  , 4 , 1000 , "LMR", 1800 , "LR" , 0   , null , 0   , null , 0    , null , 760  , 1560, 0    , 0    , 0    ),
           new TrackInfo( 4 , 21005 , 390  , "S16"         , "track_5"     , 3910  , 5 , 500  , "LMR", 1100 , "R"  , 2400, "LR" , 3075, "R"  , 0    , null , 940  , 1910, 2900 , 0    , 0    ),
           new TrackInfo( 5 , 21006 , 391  , "S17"         , "track_6"     , 4389  , 5 , 900  , "LR" , 1800 , "L"  , 2700, "R"  , 3800, "LMR", 0    , null , 1060 , 2150, 3260 , 0    , 0    ),
           new TrackInfo( 6 , 21007 , 392  , "S15"         , "track_7"     , 3458  , 4 , 1100 , "LMR", 2540 , "L"  , 3190, "R"  , 0   , null , 0    , null , 830  , 1690, 2570 , 0    , 0    ),

     };
}

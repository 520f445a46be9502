using System.Collections.Generic;

/// <summary>
/// The levels of one chapter, in id order, as LevelInfoManager groups them.
/// </summary>
public class ChapterInfo
{
    private List<LevelInfo> mLevelInfos = new List<LevelInfo>();

    public List<LevelInfo> LevelInfos { get { return mLevelInfos; } }
}

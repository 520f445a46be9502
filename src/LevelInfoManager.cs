using System.Collections.Generic;
using UnityEngine;

public class LevelInfoManager
{
    const string EXAM_BUYED = "Exam_Buyed";
    const int EXAM_CHAPTER_ID = 9;

    private static LevelInfo selectedLevelInfo;
    private static List<ChapterInfo> gameChapters;
    private static ChapterInfo examChapter;

    public static LevelInfo GetSelectedLevelInfo()
    {
        return selectedLevelInfo;
    }

    public static void SetSelectedLevelInfo(int id)
    {
        selectedLevelInfo = LevelInfoData.datas[id];
    }

    public static List<ChapterInfo> GetGameChapters()
    {
        GroupChapters();
        return gameChapters;
    }

    public static ChapterInfo GetExamChapter()
    {
        GroupChapters();
        return examChapter;
    }

    /// <summary>
    /// Chapters 0 to 8 are the game chapters, chapter 9 holds the exam levels.
    /// </summary>
    private static void GroupChapters()
    {
        if (gameChapters != null) return;
        gameChapters = new List<ChapterInfo>();
        examChapter = new ChapterInfo();
        foreach (LevelInfo info in LevelInfoData.datas)
        {
            if (info.ChapterId == EXAM_CHAPTER_ID)
            {
                examChapter.LevelInfos.Add(info);
                continue;
            }
            while (gameChapters.Count <= info.ChapterId)
            {
                gameChapters.Add(new ChapterInfo());
            }
            gameChapters[info.ChapterId].LevelInfos.Add(info);
        }
    }

    /// <summary>
    /// A level is locked until the level before it has stars; the first level never is.
    /// </summary>
    public static bool IsLevelLocked(int chapterId, int levelId)
    {
        return levelId > 0 && LevelInfoData.datas[levelId - 1].UnlockStars == 0;
    }

    /// <summary>
    /// An exam's ticket is bought once; then the exam starts without paying.
    /// </summary>
    public static bool IsExamBuyed(int levelId)
    {
        return PlayerPrefs.GetInt(EXAM_BUYED + levelId, 0) == 1;
    }

    public static void SetExamBuyed(int levelId)
    {
        PlayerPrefs.SetInt(EXAM_BUYED + levelId, 1);
    }
}

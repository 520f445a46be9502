public class LevelInfoData
{
    /// <summary>
    /// Levels in id order, each Id equal to its index; the exam levels (chapter 9) come last.
    /// </summary>
    public static readonly LevelInfo[] datas = new LevelInfo[] {
    };
}

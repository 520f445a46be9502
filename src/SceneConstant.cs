using UnityEngine;

public class SceneConstant
{
    public enum EnumCommonSceneType
    {
        ENUM_OFFLINE,
        ENUM_EXAM,
        ENUM_AWARD_RANK,
    }

    public static bool isAwardRank;
    /// <summary>
    /// -1 means there is no previous scene.
    /// </summary>
    public static int SceneLast = -1;

    public static CommonController CommonController
    {
        get { return GameObject.FindObjectOfType<CommonController>(); }
    }

    public static void ShowCommonScene(EnumCommonSceneType type)
    {
    }

    public static void ReplaceScene(AbstractController controller, int sceneFrom, int sceneTo)
    {
    }
}

using UnityEngine;

public class SceneConstant
{
    public enum EnumCommonSceneType
    {
        ENUM_OFFLINE,
        ENUM_EXAM,
        ENUM_AWARD_RANK,
    }

    // Screens of the common scene as ReplaceScene takes them; SCENE_MAIN is the menu scene.
    const int SCENE_LEVEL = 0;
    const int SCENE_CAR = 1;
    const int SCENE_EXAM = 2;
    const int SCENE_MAIN = 3;

    public static bool isAwardRank;
    /// <summary>
    /// The screen the current one was opened from; -1 means there is none.
    /// </summary>
    public static int SceneLast = -1;
    private static EnumCommonSceneType commonSceneType;

    public static CommonController CommonController
    {
        get { return GameObject.FindObjectOfType<CommonController>(); }
    }

    /// <summary>
    /// Loads the common scene; its CommonController then opens the screen for this type.
    /// </summary>
    public static void ShowCommonScene(EnumCommonSceneType type)
    {
        commonSceneType = type;
        isAwardRank = type == EnumCommonSceneType.ENUM_AWARD_RANK;
        if (isAwardRank) AwardRankManager.Load();
        SceneLast = SCENE_MAIN;
        Application.LoadLevel("CommonScene");
    }

    public static void ShowFirstScreen(CommonController commonController)
    {
        if (commonSceneType == EnumCommonSceneType.ENUM_EXAM)
        {
            ExamController.Create(commonController);
        }
        else if (commonSceneType == EnumCommonSceneType.ENUM_OFFLINE && CarController.entry == (int)CarController.EntryEnum.level)
        {
            LevelController.Create(commonController);
        }
        else
        {
            CarController.Create(commonController);
        }
    }

    /// <summary>
    /// Hides the screen sceneFrom and opens sceneTo (0 levels, 1 garage, 2 exams, 3 the menu).
    /// </summary>
    public static void ReplaceScene(AbstractController controller, int sceneFrom, int sceneTo)
    {
        // The award garage's start (to the level screen) starts the match's race instead.
        if (isAwardRank && sceneTo == SCENE_LEVEL) { AwardRankManager.StartMatch(); return; }
        SceneLast = sceneFrom;
        if (sceneTo == SCENE_MAIN)
        {
            Application.LoadLevel("MainScene");
            return;
        }
        controller.gameObject.SetActive(false);
        if (sceneTo == SCENE_LEVEL) LevelController.Create(CommonController);
        else if (sceneTo == SCENE_CAR) CarController.Create(CommonController);
        else if (sceneTo == SCENE_EXAM) ExamController.Create(CommonController);
    }
}

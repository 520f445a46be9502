/*
 * Wires ExamView's buttons to paging, car selection and leaving. Create builds the view from its
 * prefab the first time and later resumes and reactivates that same instance, so the page index
 * kept in GameSettings carries over between openings.
 */
using UnityEngine;

/// <summary>
/// Controller of ExamView: pages through the exams, opens the garage for the picked one.
/// </summary>
public class ExamController : AbstractController
{
    private ExamView examView;

    void Awake()
    {
        examView = GetComponent<ExamView>();
        examView.delSelectPrev = SelectPrev;
        examView.delSelectNext = SelectNext;
        examView.delShowCarSelect = ShowCarSelect;
        examView.delBack = Back;
    }

    void Start()
    {
        PushView(this);
    }

    // The pages form a ring, as ExamView lays them out.
    private void SelectPrev(GameObject button)
    {
        int count = LevelInfoManager.GetExamChapter().LevelInfos.Count;
        // Adding count before the modulo keeps the index from going negative: with 5 exams, page 0
        // goes to (0 - 1 + 5) % 5 = 4.
        GameSettings.IndexExamPage = (GameSettings.IndexExamPage - 1 + count) % count;
        examView.StartUpdateLevelPageIndex(1, null);
    }

    private void SelectNext(GameObject button)
    {
        GameSettings.IndexExamPage = (GameSettings.IndexExamPage + 1) % LevelInfoManager.GetExamChapter().LevelInfos.Count;
        examView.StartUpdateLevelPageIndex(-1, null);
    }

    private void ShowCarSelect(GameObject button)
    {
        AudioUtil.PlaySoundEffect(examView.soundContinue);
        // Both entry values are set before ReplaceScene runs, so they are in place when the next
        // screen opens.
        CarController.entry = (int)CarController.EntryEnum.exam;
        CarView.entry = (int)CarView.EntryEnum.test;
        SceneConstant.ReplaceScene(this, 2, 1);
    }

    public override void Back(GameObject button)
    {
        examView.MoveOut();
        // MainScene loads 0.1 s after MoveOut is called.
        Invoke("BackInvoke", 0.1f);
    }

    void BackInvoke()
    {
        Application.LoadLevel("MainScene");
    }

    private static ExamController instance;

    public static void Create(CommonController commonController)
    {
        if (instance == null)
        {
            instance = (Object.Instantiate(Resources.Load("Prefab/View/ViewExam")) as GameObject).GetComponent<ExamController>();
        }
        else
        {
            instance.examView.Resume();
            instance.gameObject.SetActive(true);
        }
        // This runs for a new instance and a reused one alike, so the view always holds the latest
        // commonController, and the car view is hidden in both cases.
        instance.examView.commonController = commonController;
        commonController.HideCarView();
    }
}

/*
 * Opens the settings prefab from Resources and closes it after the panel's out transition. Create
 * stores the update delegate in a static field, so the latest Create call decides which delegate
 * any open instance calls on close.
 */
using UnityEngine;

/// <summary>
/// Class for new setting controller.
/// </summary>
public class NewSettingController : AbstractController
{
    private NewSettingView pauseView;

    void Awake()
    {
        pauseView = GetComponent<NewSettingView>();
        pauseView.delClose = Close;
    }

    void Start()
    {
        UMengConstant.CheckFirstSettingView();
    }

    void Close(GameObject obj)
    {
        pauseView.panel.Out();
        // Invoke finds the method by name, so renaming CloseInvoke breaks the delayed close; the
        // 0.2 s delay lets Out play first.
        Invoke("CloseInvoke", 0.2f);
    }

    protected void CloseInvoke()
    {
        // Throws if Create was given a null delegate.
        delUpdateUI(null);
        Back(null);
    }

    public override void Back(GameObject button)
    {
        Remove();
    }

    private static UIEventListener.VoidDelegate delUpdateUI;

    private static void Init(UIEventListener.VoidDelegate delUpdate) { delUpdateUI = delUpdate; }

    public static AbstractController Create(UIEventListener.VoidDelegate delUpdateUI)
	{
        GameObject newView = (GameObject)Object.Instantiate(Resources.Load("Prefab/View/NewViewSetting"));
        Init(delUpdateUI);
        return newView.GetComponent<NewSettingController>();
    }

}

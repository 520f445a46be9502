/*
 * Releases cached cars, materials and unused assets when the loading screen wakes and again when
 * it is destroyed. It offers a dialog to watch an ad for two nitro; accepting or declining both
 * lead to loadScene. loadScene loads Constant.SceneName2Load asynchronously with activation held
 * back, and it lowers quality if needed. It then lets the view call ClickToContinue. The first tap
 * plays a sound and, 1.35 seconds later, StartInvoke activates the scene and logs analytics unless
 * SceneConstant.isAwardRank is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingController : AbstractController
{
    private LoadingView loadingView;
    private AsyncOperation async;
    private int progress;

    private bool hasClicked = false;

    void Awake()
    {
        ReleaseAllResources();
        loadingView = GetComponent<LoadingView>();
    }

    void Start()
    {
        UMengConstant.CheckFirstIntoLoading();

        ClearAtlas();

        // Accepting leads to ShowInterstitialGift; cancelling starts loading with no reward.
        ComponentConstant.CreateDialog(null, this, "Show Ad", "Watch Ad get 2 nitros?",
            ShowInterstitialGift, ShowInterstitialGiftCanceled);
    }

    private void ShowInterstitialGift(GameObject button)
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06, () =>
        {
            // After the ad completes, the dialog is closed and the nitro reward and scene load
            // follow.
            FindObjectOfType<DialogCommonController>()._close();
            OnInterstitialGiftClosed(string.Empty);
        });
    }

    private void ShowInterstitialGiftCanceled(GameObject button)
    {
        StartCoroutine(loadScene(Constant.SceneName2Load));
    }

    public void OnInterstitialGiftClosed(string msg)
    {
        ToastWidget.Toast("get 2 nitros");
        GameSettings.AddCountN2O(2);
        StartCoroutine(loadScene(Constant.SceneName2Load));
    }

    protected void StartInvoke()
    {
        async.allowSceneActivation = true;   //异步载入场景

        if (!SceneConstant.isAwardRank)
        {
            UMengConstant.CheckPassEventFirstPlay(LevelInfoManager.GetSelectedLevelInfo().GID);
            UMengConstant.CheckFirstClickStart();
            UMengConstant.StartLevel("Level-" + LevelInfoManager.GetSelectedLevelInfo().Id);
        }
    }

    IEnumerator loadScene(string secenName)
    {
        yield return new WaitForEndOfFrame();

        async = Application.LoadLevelAsync(secenName);
        // While activation is off, Unity holds progress at 0.9, so the loop below ends once
        // loading is done, and the scene waits for a tap.
        async.allowSceneActivation = false;

        while (async.progress < 0.9f)
        {
            // For example, progress 0.45 is shown as 45.
            loadingView.RefreshProgress((int)(async.progress * 100));
            yield return new WaitForEndOfFrame();
        }

        // 场景加载完成之后 判断手机是否需要调低画质
        if (QualityManager.CheckIfNeedSwitchQuality())
        {
            QualityManager.Switch2Fastest();
            yield return new WaitForEndOfFrame();
        }

        // 可交互状态
        loadingView.RefreshProgress(ClickToContinue);
        yield return new WaitForEndOfFrame();
    }

    public void ClickToContinue(GameObject obj)
    {
        // The flag ensures that repeated taps schedule StartInvoke only once.
        if (!hasClicked)
        {
            hasClicked = true;
            AudioUtil.PlaySoundEffect(loadingView.soundLoading);
            // Invoke finds the method by name, so renaming StartInvoke would silently stop the
            // scene from activating.
            Invoke("StartInvoke", 1.35f);
        }
    }

    public override void Back(GameObject button) { Debug.Log("loading"); }

    public static void ReleaseAllResources()
    {
        CarFacotry.RelleaseAll();
        MaterialFactory.ReleaseAll();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    public static void ClearAtlas()
    {
        // FindObjectsOfTypeAll also returns loaded atlases not in the scene; only the two atlases
        // with exactly these names have their texture and material unloaded.
        UIAtlas[] atlas = Resources.FindObjectsOfTypeAll(typeof(UIAtlas)) as UIAtlas[];
        foreach (UIAtlas itemAtlas in atlas)
        {
            Debug.Log(itemAtlas.name);

            if (itemAtlas.name == "Archive Atlas" || itemAtlas.name == "Avatar Atlas")
            {
                Resources.UnloadAsset(itemAtlas.texture);
                Resources.UnloadAsset(itemAtlas.spriteMaterial);
            }
        }
    }

    void OnDestroy()
    {
        ReleaseAllResources();
    }
}

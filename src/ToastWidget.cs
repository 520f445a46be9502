/*
 * Spawns popup UI prefabs loaded from Resources under a parent panel, which is either the one
 * passed in or the object tagged PanelRoot. Toast instantiates a message prefab, copies the
 * parent's local position, scale and rotation onto it, and sets its label. It returns the length
 * of the AniItemToast clip so callers know how long the popup plays. ToastLoading spawns a loading
 * prefab and keeps it in the static gos so HideLoading can destroy it later. Only one loading
 * popup is tracked at a time, because a second call overwrites gos.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class ToastWidget : AbstractWidget
{
    public static GameObject gos;
    public UISprite background;
    public UILabel label;

    public override void Start()
    {
        base.Start();
    }

    private void Init(string msg)
    {
        this.label.text = msg;
        // Grows the background by 20 units for each line after the first. For "a\nb\nc" the split
        // gives three parts, so the height rises by 40.
        string[] strArray = Regex.Split(msg, "\n", RegexOptions.IgnoreCase);
        if ((strArray.Length - 1) > 0)
        {
            this.background.height += 20 * (strArray.Length - 1);
        }
    }

    public static float Toast(string msg)
    {
        return Toast(null, msg);
    }

    public static float Toast(GameObject parentPanel, string msg)
    {
        GameObject obj2 = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/ItemToast"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        obj2.transform.parent = parentPanel.transform;
        obj2.transform.localPosition = parentPanel.transform.localPosition;
        obj2.transform.localScale = parentPanel.transform.localScale;
        obj2.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
        obj2.GetComponent<ToastWidget>().Init(msg);
        return obj2.GetComponent<ToastWidget>().GetComponent<Animation>()["AniItemToast"].length;
    }

    public static void ToastLoading(GameObject parentPanel = null)
    {
        GameObject obj2 = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/Loaddata"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        obj2.transform.parent = parentPanel.transform;
        obj2.transform.localPosition = parentPanel.transform.localPosition;
        obj2.transform.localScale = parentPanel.transform.localScale;
        gos = obj2;
    }

    public static void HideLoading()
    {
        if (gos != null)
        {
            UnityEngine.Object.Destroy(gos);
            gos = null;
        }
    }
}

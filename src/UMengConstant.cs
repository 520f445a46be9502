/*
 * Sends analytics events through UMengAnalytics.Event. Each CheckFirst wrapper passes a fixed
 * event id to CheckFirst. CheckFirst sends an event only while the PlayerPrefs flag for that id is
 * unset, and it sets the flag first. StartLevel and Buy send on every call, with a label built
 * from their arguments.
 */
using UnityEngine;

/// <summary>
/// Analytics events (UMeng). A CheckFirst... event is sent once per player.
/// </summary>
public class UMengConstant
{
    /// <summary>
    /// Key prefix for the sent flag. "FirstMainView" is stored as "UMeng_Sent_FirstMainView", and
    /// per-level ids append the GID, for example "UMeng_Sent_FirstPlay_12".
    /// </summary>
    const string EVENT_SENT = "UMeng_Sent_";

    static void CheckFirst(string eventId)
    {
        if (PlayerPrefs.GetInt(EVENT_SENT + eventId, 0) == 0)
        {
            // The flag is written before the send, so the event is not tried again even if OnEvent
            // fails.
            PlayerPrefs.SetInt(EVENT_SENT + eventId, 1);
            OnEvent(eventId, string.Empty);
        }
    }

    public static void CheckFirstMainView() { CheckFirst("FirstMainView"); }
    public static void CheckFirstVisitMainView() { CheckFirst("FirstVisitMainView"); }
    public static void CheckFirstPersonalView() { CheckFirst("FirstPersonalView"); }
    public static void CheckFirstRankView() { CheckFirst("FirstRankView"); }
    public static void CheckFirstHelpView() { CheckFirst("FirstHelpView"); }
    public static void CheckFirstSettingView() { CheckFirst("FirstSettingView"); }
    public static void CheckFirstLevelView() { CheckFirst("FirstLevelView"); }
    public static void CheckFirstExamView() { CheckFirst("FirstExamView"); }
    public static void CheckFirstGarageView() { CheckFirst("FirstGarageView"); }
    public static void CheckFirstCarUpView() { CheckFirst("FirstCarUpView"); }
    public static void CheckFirstSwitch() { CheckFirst("FirstSwitch"); }
    public static void CheckFirstClickLevel() { CheckFirst("FirstClickLevel"); }
    public static void CheckFirstClickCar() { CheckFirst("FirstClickCar"); }
    public static void CheckFirstClickLoading() { CheckFirst("FirstClickLoading"); }
    public static void CheckFirstClickStart() { CheckFirst("FirstClickStart"); }
    public static void CheckFirstIntoLevel() { CheckFirst("FirstIntoLevel"); }
    public static void CheckFirstIntoCar() { CheckFirst("FirstIntoCar"); }
    public static void CheckFirstIntoLoading() { CheckFirst("FirstIntoLoading"); }

    // First race on the level with this GID.
    public static void CheckPassEventFirstPlay(int levelGid) { CheckFirst("FirstPlay_" + levelGid); }

    public static void StartLevel(string level) { OnEvent("StartLevel", level); }

    /// <summary>
    /// Label example: Buy("nitro", 5, 200) sends "nitro x5 200".
    /// </summary>
    public static void Buy(string item, int amount, int price) { OnEvent("Buy", item + " x" + amount + " " + price); }

    public static void OnEvent(string eventId, string label)
    {
        UMengAnalytics.Event(eventId, label);
    }
}

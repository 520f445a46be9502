using UnityEngine;

/// <summary>
/// The player's settings and wallet. Every value lives in PlayerPrefs; a missing key gives the
/// value of a new player.
/// </summary>
public class GameSettings
{
    const string COUNT_COIN = "Count_Coin";
    const string COUNT_N2O = "Count_N2O";
    const string MUSIC_SWITCH = "Music_Switch";
    const string SOUND_SWITCH = "Sound_Switch";
    const string CONTROL_WAY = "Control_Way";
    const string DRIVE_VIEW = "Drive_View";
    const string PAY_WAY = "Pay_Way";
    const string FIRST_PAY = "First_Pay";
    const string GRAVITY_SENSOR_ENABLE = "Gravity_Sensor_Enable";
    const string INDEX_LEVEL_PAGE = "Index_Level_Page";
    const string INDEX_EXAM_PAGE = "Index_Exam_Page";
    const string CHAPTER_NEW = "Chapter_New";
    const string MAX_RACE_LEVEL_PASSED = "Max_Race_Level_Passed";
    const string HERO_NAME = "Hero_Name";
    const string AVATAR_INDEX = "Avatar_Index";
    const string IS_FIRST_GAME = "Is_First_Game";
    const string LOGIN_DAY_COUNT = "Login_Day_Count";
    const string SIGN_IN_DATA_TIME = "Sign_In_Data_Time";

    public static int CountCoin
    {
        get { return PlayerPrefs.GetInt(COUNT_COIN, GameData.VAL_INIT_COIN); }
        set { PlayerPrefs.SetInt(COUNT_COIN, value); }
    }

    public static int CountN2O
    {
        get { return PlayerPrefs.GetInt(COUNT_N2O, GameData.VAL_INIT_N2O); }
        set { PlayerPrefs.SetInt(COUNT_N2O, value); }
    }

    public static void AddCountCoin(int count) { CountCoin += count; }

    /// <summary>
    /// Pays the amount only when the wallet holds enough; returns whether it was paid.
    /// </summary>
    public static bool SubCountCoin(int count)
    {
        if (CountCoin < count) return false;
        CountCoin -= count;
        return true;
    }

    public static void AddCountN2O(int count) { CountN2O += count; }

    // 1 on, 0 off
    public static int MusicSwitch
    {
        get { return PlayerPrefs.GetInt(MUSIC_SWITCH, 1); }
        set { PlayerPrefs.SetInt(MUSIC_SWITCH, value); }
    }

    public static int SoundSwitch
    {
        get { return PlayerPrefs.GetInt(SOUND_SWITCH, 1); }
        set { PlayerPrefs.SetInt(SOUND_SWITCH, value); }
    }

    // 0 gravity, 1 buttons
    public static int ControlWay
    {
        get { return PlayerPrefs.GetInt(CONTROL_WAY, 0); }
        set { PlayerPrefs.SetInt(CONTROL_WAY, value); }
    }

    // 0 first person, 1 behind the car
    public static int DriveView
    {
        get { return PlayerPrefs.GetInt(DRIVE_VIEW, 0); }
        set { PlayerPrefs.SetInt(DRIVE_VIEW, value); }
    }

    // 1 the third-party pay way, 0 the saved one
    public static int PayWay
    {
        get { return PlayerPrefs.GetInt(PAY_WAY, 1); }
        set { PlayerPrefs.SetInt(PAY_WAY, value); }
    }

    // 1 until the first payment answer, then -1
    public static int FirstPay
    {
        get { return PlayerPrefs.GetInt(FIRST_PAY, 1); }
        set { PlayerPrefs.SetInt(FIRST_PAY, value); }
    }

    public static bool GravitySensorEnable
    {
        get { return PlayerPrefs.GetInt(GRAVITY_SENSOR_ENABLE, 0) == 1; }
        set { PlayerPrefs.SetInt(GRAVITY_SENSOR_ENABLE, value ? 1 : 0); }
    }

    public static int IndexLevelPage
    {
        get { return PlayerPrefs.GetInt(INDEX_LEVEL_PAGE, 0); }
        set { PlayerPrefs.SetInt(INDEX_LEVEL_PAGE, value); }
    }

    // The nine chapter pages LevelView builds form a ring, so paging wraps at both ends.
    const int LEVEL_PAGES = 9;

    public static void AddIndexLevelPage()
    {
        IndexLevelPage = (IndexLevelPage + 1) % LEVEL_PAGES;
    }

    public static void SubIndexLevelPage()
    {
        IndexLevelPage = (IndexLevelPage - 1 + LEVEL_PAGES) % LEVEL_PAGES;
    }

    public static int IndexExamPage
    {
        get { return PlayerPrefs.GetInt(INDEX_EXAM_PAGE, 0); }
        set { PlayerPrefs.SetInt(INDEX_EXAM_PAGE, value); }
    }

    // Id of a chapter just opened, as text; null or empty when there is none.
    public static string ChapterNew
    {
        get { return PlayerPrefs.GetString(CHAPTER_NEW, null); }
        set { PlayerPrefs.SetString(CHAPTER_NEW, value); }
    }

    // GID of the highest level passed
    public static int MaxRaceLevelPassed
    {
        get { return PlayerPrefs.GetInt(MAX_RACE_LEVEL_PASSED, 0); }
        set { PlayerPrefs.SetInt(MAX_RACE_LEVEL_PASSED, value); }
    }

    public static string HeroName
    {
        get { return PlayerPrefs.GetString(HERO_NAME, string.Empty); }
    }

    public static int AvatarIndex
    {
        get { return PlayerPrefs.GetInt(AVATAR_INDEX, 0); }
        set { PlayerPrefs.SetInt(AVATAR_INDEX, value); }
    }

    // Sprite of the player's head
    public static string HeroHead { get { return "Avatar_" + AvatarIndex; } }

    // 1 until the first menu check, then -1
    public static int IsFirstGame
    {
        get { return PlayerPrefs.GetInt(IS_FIRST_GAME, 1); }
        set { PlayerPrefs.SetInt(IS_FIRST_GAME, value); }
    }

    // The sign-in day the player is on, counted from 1 (a new player is on day 1).
    public static int LoginDayCount
    {
        get { return PlayerPrefs.GetInt(LOGIN_DAY_COUNT, 1); }
        set { PlayerPrefs.SetInt(LOGIN_DAY_COUNT, value); }
    }

    // Date of the last sign-in; a new player has none, kept as the earliest date.
    public static string SignInDataTime
    {
        get { return PlayerPrefs.GetString(SIGN_IN_DATA_TIME, System.DateTime.MinValue.ToString("yyyy-MM-dd")); }
        set { PlayerPrefs.SetString(SIGN_IN_DATA_TIME, value); }
    }
}

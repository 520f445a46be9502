/*
 * Keeps every game text in one static table keyed by integer id and hands it out through
 * GetString, which falls back to "#" plus the id when an id has no entry, so a missing text shows
 * as its number instead of throwing. Several entries are composite-format templates with {0}, {1}
 * or {2} holes that callers fill in; id 79, for example, takes three values and id 496 takes one.
 * The table is a single English set: CurrentLanguage only passes the system language through, and
 * GetString never reads it. Numeric literals and StringDefine constants share one key space, and
 * the initializer adds each pair with Dictionary.Add. A repeated key therefore throws while the
 * type initializes, and every later use of i18n then fails with TypeInitializationException.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by string id.
/// </summary>
public class i18n
{
    // Some entries are sprite names that differ by language.
    static readonly Dictionary<int, string> strings = new Dictionary<int, string> {
        { 3, "OK" }, { 7, "Unlock" }, { 9, " coins" }, { 51, "Day {0}" },
        { 79, "Chapter {0}-{1} {2}" }, { 82, "Levels" }, { 96, "Acceleration" }, { 97, "Top speed" },
        { 100, "Class {0} recommended" }, { 101, "{0} recommended" }, { 102, "Class {0} or lower" },
        { 103, "Needs {0}" }, { 104, "Unlock the car first" }, { 105, "Class {0} only" }, { 106, "{0} only" },
        { 178, "Exams" }, { 195, "Entry fee: {0} coins" },
        { 255, "Settings" }, { 256, "Steering" }, { 257, "View" }, { 258, "Music" }, { 259, "Sound" },
        { 260, "Tilt" }, { 261, "Touch" }, { 262, "Cockpit" }, { 263, "Chase" }, { 264, "On" }, { 265, "Off" },
        { 266, "Pay way" }, { 267, "Phone bill ({0} off)" }, { 268, "Phone bill" }, { 269, "Payment" },
        { 270, "Payment failed. Pay by phone bill?" }, { 271, "Store" }, { 272, "Carrier billing" },
        { 273, "Online payment" },
        { 374, "Fast lap" }, { 375, "Time limit" }, { 376, "Overtake" }, { 377, "set the fastest lap" },
        { 378, "finish in time" }, { 379, "overtake the cars" },
        { 380, "Any car" }, { 381, "Recommended car" }, { 382, "Required car" }, { 383, "Exam" },
        { 386, "Downtown" }, { 387, "Harbor" }, { 388, "Highway" }, { 389, "Old Town" }, { 390, "Bay Bridge" },
        { 391, "Mountain" }, { 392, "Airport" },
        { 393, "Camaro" }, { 394, "Tesla Model S" }, { 395, "Porsche 911" }, { 396, "Audi R8" },
        { 397, "Maserati" }, { 398, "Aston Martin" }, { 399, "Mercedes SLS" }, { 400, "Lamborghini 750" },
        { 401, "McLaren P1" }, { 402, "Lamborghini Veneno" }, { 403, "LaFerrari" }, { 404, "Pagani" },
        { 405, "Koenigsegg" }, { 406, "Bugatti Veyron" }, { 407, "Lykan" }, { 408, "Shelby" },
        { 410, "Rookie" }, { 411, "Bronze" }, { 412, "Silver" }, { 413, "Gold" }, { 414, "Platinum" },
        { 415, "Diamond" }, { 416, "Legend" },
        { 440, "Cash" }, { 441, "Coins" }, { 442, "Car" }, { 443, "Nitro" }, { 444, "Part" }, { 445, "Upgrade" },
        { 446, "Compact part" }, { 447, "Ticket" }, { 448, "Gift" }, { 449, "VIP" },
        { 460, "Coin pack" }, { 461, "Coins for your wallet" }, { 462, "Nitro pack" }, { 463, "Nitros for your races" },
        { 464, "Buy {0}" }, { 465, "{0} is yours to race" }, { 466, "Try {0}" }, { 467, "Race {0} once" },
        { 468, "{0} exam ticket" }, { 469, "One try at the {0} exam" }, { 470, "All paints" },
        { 471, "Every paint of every car" }, { 472, "Upgrade" }, { 473, "One upgrade level" },
        { 474, "First gift" }, { 475, "20000 coins and 10 nitros" },
        { 450, "{0} coins" }, { 453, "Got {0} coins" }, { 454, "{0} nitros" }, { 457, "Got {0} nitros" },
        { 458, " unlock{0}" }, { 484, "Unlock all paints {0}{1}" }, { 496, "${0}" },
        { 498, "Payment failed" }, { 499, "{0} was not bought (code {1})." },
        { 521, ": not enough coins. Buy {0} coins?" }, { 522, ": payment failed ({0})." },
        { 632, "BtnPaintOff" }, { 633, "BtnPaint" }, { 634, "BtnUpgradeOff" }, { 635, "BtnUpgrade" },
        { 642, "BtnStart" }, { 643, "BtnBuy" }, { 644, "BtnNext" },
        { StringDefine.BUTTON_ABOUT, "About" }, { StringDefine.BUTTON_EXIT, "Exit" },
        { StringDefine.BUTTON_SETTING, "Settings" }, { StringDefine.BUTTON_SINGLE_WITHOUT_RESET_MONEY, "Career" },
        { StringDefine.BUTTON_EXAM, "Exams" }, { StringDefine.BUTTON_RATE, "Rate" },
        { StringDefine.INFO_EXIT, "Leave the game?" }, { StringDefine.MAIN_FIRST_GIFT, "First gift" },
        { StringDefine.MAIN_AWARD, "Award race" }, { StringDefine.VIDEO_BUTTON_HINT, "Free coins" },
        { StringDefine.VIDEO_HINT, "Watch a video for {0} coins?" },
        { StringDefine.COMMON_NICK, "Name" }, { StringDefine.COMMON_LEVEL, "Rank" }, { StringDefine.COMMON_CAR, "Car" },
        { StringDefine.LOADING_TITLE, "{0}-{1} {2}" }, { StringDefine.LOADING_TITLE_INFO, "Rewards" },
        { StringDefine.LOADING_RULE, "Rule: {0}" }, { StringDefine.LOADING_RULE_NORMAL, "finish first" },
        { StringDefine.LOADING_TRACK, "{0}, {1} laps" }, { StringDefine.LOADING_DIR_1, "forward" },
        { StringDefine.LOADING_DIR_2, "reverse" }, { StringDefine.LOADING_CAR, "Class {0}: {1}" },
        { StringDefine.LOADING_SIGN_FINISH, "Got" }, { StringDefine.LOADING_RESTART_HINT, "Restarting" },
        { StringDefine.EXAM_STRING, "pass the exam" }, { StringDefine.GROPING, "{0} exam" },
        { StringDefine.CONTENT_EXAM_PASS_POINT, ": {0} skill points" }, { StringDefine.CONTENT_EXAM_OBTAINED, "Rank got" },
        { StringDefine.POINT_RANK, "Place" }, { StringDefine.POINT_RANK_AMOUNT, "Place {0}" },
        { StringDefine.POINT_STAR, "Stars" }, { StringDefine.POINT_COIN, "Coins" },
        { StringDefine.POINT_SKILL, "Skill points" }, { StringDefine.POINT_ICON_NEW_RECORD, "New record" },
        { StringDefine.POINT_ICON_FIRST_PLAY, "First play" }, { StringDefine.POINT_FIRST_PLAY, "First play reward" },
        { StringDefine.POINT_AMOUNT_OBTAINED, "IconObtained" }, { StringDefine.POINT_AMOUNT_NEW_RECORD, "IconNewRecord" },
        { StringDefine.DIALOG_BUY, "It costs {0} coins. Get {1}?" }, { StringDefine.BUTTON_CANCEL, "Cancel" },
        // Tutorial tips (TutorialTipView in the race scene)
        { 800, "Steering" }, { 801, "Tap left or right on the screen to steer" }, { 802, "In tilt mode, tilt the phone" },
        { 803, "Overtaking" }, { 804, "Pass the other cars and finish first" }, { 805, "Keep to the road" },
        { 806, "Nitro" }, { 807, "Tap the nitro to speed up" }, { 808, "Each tap uses one nitro" },
        { 809, "Drift" }, { 810, "Steer hard at speed to drift" }, { 811, "A long drift fires a nitro" },
        { 812, "Against the clock" }, { 813, "Finish before the time runs out" }, { 814, "Checkpoints mark the way" },
        { 815, "Pickups" }, { 816, "Drive through the nitros on the road" }, { 817, "Each one fires at once" },
        { 818, "Tap OK to drive on" },
    };

    /// <summary>
    /// Read afresh from Application.systemLanguage on every access and never cached. Nothing in
    /// this class picks a text by it, so the same entry comes back whatever the device language is.
    /// </summary>
    public static SystemLanguage CurrentLanguage
    {
        get { return Application.systemLanguage; }
    }

    /// <summary>
    /// Does one TryGetValue lookup and leaves any formatting to the caller. For example,
    /// GetString(51) gives "Day {0}", which string.Format(text, 3) turns into "Day 3".
    /// GetString(52) has no entry and gives "#52"; formatting that leaves it unchanged, because it
    /// has no placeholder.
    /// </summary>
    public static string GetString(int id)
    {
        string text;
        // The fallback is built anew on each miss, so an unknown id never throws and never returns
        // null. No real entry here begins with "#", so a result starting with "#" marks a missing
        // id; for a negative id the result is "#-1".
        return strings.TryGetValue(id, out text) ? text : "#" + id;
    }
}

/// <summary>
/// Named string ids for i18n.GetString. They follow the ids the code uses by number (up to 644).
/// </summary>
public class StringDefine
{
    /// <summary>
    /// Each id is one more than the one before it, from 700 to 739 without gaps. A new string would
    /// take 740 next, which keeps it apart from the ids the code uses by number.
    /// </summary>
    public const int BUTTON_ABOUT = 700;
    public const int BUTTON_EXIT = 701;
    public const int BUTTON_SETTING = 702;
    public const int BUTTON_SINGLE_WITHOUT_RESET_MONEY = 703;
    public const int BUTTON_EXAM = 704;
    public const int BUTTON_RATE = 705;
    public const int INFO_EXIT = 706;
    public const int MAIN_FIRST_GIFT = 707;
    public const int MAIN_AWARD = 708;
    public const int VIDEO_BUTTON_HINT = 709;
    public const int VIDEO_HINT = 710;

    /// <summary>
    /// The numbering runs on from the group above; the blank lines only group the names and do not
    /// restart the count.
    /// </summary>
    public const int COMMON_NICK = 711;
    public const int COMMON_LEVEL = 712;
    public const int COMMON_CAR = 713;

    public const int LOADING_TITLE = 714;
    public const int LOADING_TITLE_INFO = 715;
    public const int LOADING_RULE = 716;
    public const int LOADING_RULE_NORMAL = 717;
    public const int LOADING_TRACK = 718;
    public const int LOADING_DIR_1 = 719;
    public const int LOADING_DIR_2 = 720;
    public const int LOADING_CAR = 721;
    public const int LOADING_SIGN_FINISH = 722;
    public const int LOADING_RESTART_HINT = 723;
    public const int EXAM_STRING = 724;
    public const int GROPING = 725;
    public const int CONTENT_EXAM_PASS_POINT = 726;
    public const int CONTENT_EXAM_OBTAINED = 727;

    public const int POINT_RANK = 728;
    public const int POINT_RANK_AMOUNT = 729;
    public const int POINT_STAR = 730;
    public const int POINT_COIN = 731;
    public const int POINT_SKILL = 732;
    public const int POINT_ICON_NEW_RECORD = 733;
    public const int POINT_ICON_FIRST_PLAY = 734;
    public const int POINT_FIRST_PLAY = 735;
    public const int POINT_AMOUNT_OBTAINED = 736;
    public const int POINT_AMOUNT_NEW_RECORD = 737;

    public const int DIALOG_BUY = 738;
    public const int BUTTON_CANCEL = 739;
}

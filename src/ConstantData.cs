public class ConstantData
{
    // Same values as the currency types in TypeInfoData.
    public enum TYPE_LOCAL_CURRENCY
    {
        COIN = TypeInfoData.T_COIN,
    }

    public enum DIALOG_NOTICE_LEVEL
    {
        DIALOG_LEVEL_UNINT4 = 4,
        DIALOG_LEVEL_UNINT5 = 5,
    }
}

/*
 * Holds static game constants: the item image name prefix, the item and icon sprite names,
 * starting coin and nitro amounts, and a button sound delay.
 */
using UnityEngine;

/// <summary>
/// 记录游戏中使用的静态数据
/// </summary>
public class GameData
{
    public static string ITEM_IMG_PRE = "item_";

    //--------------------------------------------------
    public enum ItemImgEnum
    {
        item_diamond, 
        item_coin, 
        item_gas, 
        item_CAR_, 
        item_n2o, 
        item_dash,
        item_magnet,
        item_cross,
        IconCoin,
        IconN2O,
    }

    public const int VAL_INIT_COIN = 10000;
    public const int VAL_INIT_N2O = 5;

    //点击button continue后音效延迟执行时间
    public const float VAL_TIME_SOUND_BTN_CONTINUE = 1f;
}

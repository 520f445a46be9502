/// <summary>
/// Lists the sixteen cars as CarInfo objects built once in a static array, with each entry at the
/// index equal to its id constant.
/// </summary>
public class CarInfoData
{
    public const int CAR_CAMARO = 0;        //雪佛兰科迈劳Camaro
    public const int CAR_TESLA = 1;         //特斯拉model s
    public const int CAR_PSCH911 = 2;       //保时捷911
    public const int CAR_AUDIR8 = 3;        //奥迪R8
    public const int CAR_ASTNV8 =4;        //阿斯顿马丁
    public const int CAR_MSRT=5;            //玛莎拉提
    public const int CAR_BENZSLS=6;         //奔驰
    public const int CAR_FERRARILA=7;       //法拉利
    public const int CAR_LAMBO750=8;        //兰博基尼
    public const int CAR_MCLARENP1=9;       //迈凯伦
    public const int CAR_LAMBOVEN = 10;      //兰博基尼Venemo
    public const int CAR_PAGANI = 11;        //帕加尼
    public const int CAR_KONEI=12;           //科尼塞格
	public const int CAR_BUGATTI = 13;       //布加迪威龙
	public const int CAR_LYKAN = 14;
	public const int CAR_SHELBY = 15;
	
    /// <summary>
    /// Count of cars; CarInfo.UpgradeInfos also uses it as the number of UpgradeInfoData rows to
    /// search.
    /// </summary>
    public const int _ID_MAX = 16;          
    /// <summary>
    /// Arguments follow the CarInfo constructor: id, gameplay id, name string id, class index,
    /// alias, buy shop id, try shop id, total video rewards and recommend flag. Only ids 1, 5, 6
    /// and 9 are recommended, with totals 5, 10, 15 and 20. Aliases do not follow id order (id 3 is
    /// V06, id 5 is V04), so neither can be derived from the other.
    /// </summary>
    public static readonly CarInfo[] datas = 
    {
        /*0*/new CarInfo((int)CAR_CAMARO,30001, 393, 3,
                            "V01", 6, 22, 0, 0),
        /*1*/new CarInfo((int)CAR_TESLA,30002, 394, 3,
                            "V02", 7, 23, 5, 1),                
        /*2*/new CarInfo((int)CAR_PSCH911,30003, 395, 3,
                            "V03", 8, 24, 0, 0),
        /*3*/new CarInfo((int)CAR_AUDIR8, 30004,396, 2,
                            "V06", 9, 25, 0, 0),
        /*4*/new CarInfo((int)CAR_ASTNV8,30006, 398, 2,
                            "V05", 10, 26, 0, 0),
        /*5*/new CarInfo((int)CAR_MSRT, 30005,397, 2,
                            "V04", 11, 27, 10, 1),
        /*6*/new CarInfo((int)CAR_BENZSLS,30007, 399, 1,
                            "V07", 12, 28, 15, 1),
        /*7*/new CarInfo((int)CAR_FERRARILA,30011, 403, 1,
                            "V10", 13, 29, 0, 0),
        /*8*/new CarInfo((int)CAR_LAMBO750,30008,400, 1,
                           "V08", 14, 30, 0, 0),
        /*9*/new CarInfo((int)CAR_MCLARENP1,30009,401, 1,
                            "V09", 15, 31, 20, 1),
        /*10*/new CarInfo((int)CAR_LAMBOVEN,30010, 402, 1,
                            "V11", 16, 32, 0, 0),
        /*11*/new CarInfo((int)CAR_PAGANI,30012, 404, 0,
                            "V12", 17, 33, 0, 0),
        /*12*/new CarInfo((int)CAR_KONEI,30013, 405, 0,
                            "V13", 18, 34, 0, 0),
		/*13*/new CarInfo((int)CAR_BUGATTI,30014, 406, 0,
							"V14", 19, 35, 0, 0),
		/*14*/new CarInfo((int)CAR_LYKAN,30015, 407, 0,
							"V15", 20, 36, 0, 0),
		/*15*/new CarInfo((int)CAR_SHELBY,30016, 408, 0,
							"V16", 21, 37, 0, 0),
    };
}

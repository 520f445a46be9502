using UnityEngine;

/// <summary>
/// Keeps the id of the current car in PlayerPrefs and looks cars up in CarInfoData.
/// </summary>
public class CarInfoManager
{
    const string CURRENT_CAR = "Current_Car";

    /// <summary>
    /// Id of the car that fits the current award rank match's limit.
    /// </summary>
    public static int AwardRankFitCarIndex;

    public static int CurrentCarId()
    {
        return PlayerPrefs.GetInt(CURRENT_CAR, CarInfoData.CAR_CAMARO);
    }

    public static CarInfo GetCurrentCarInfo()
    {
        return CarInfoData.datas[CurrentCarId()];
    }

    public static CarInfo GetCarInfoById(int id)
    {
        return CarInfoData.datas[id];
    }

    /// <summary>
    /// Null when no car has this GID.
    /// </summary>
    public static CarInfo GetCarInfoByGID(int gid)
    {
        foreach (CarInfo info in CarInfoData.datas)
        {
            if (info.GID == gid)
            {
                return info;
            }
        }
        return null;
    }

    public static void ChangeCarById(int id)
    {
        PlayerPrefs.SetInt(CURRENT_CAR, id);
    }

    /// <summary>
    /// Steps through the cars by id and wraps at both ends: -1 from car 0 selects the last car.
    /// </summary>
    public static void ChangeCar(int step)
    {
        int count = CarInfoData._ID_MAX;
        ChangeCarById(((CurrentCarId() + step) % count + count) % count);
    }

    /// <summary>
    /// Selects the first car of a class. The argument counts the other way round from class ids
    /// (0 is C, 3 is S), so the class id is 3 - type.
    /// </summary>
    public static void ChangeCarByClassId(int type)
    {
        foreach (CarInfo info in CarInfoData.datas)
        {
            if (info.ClassType.Id == 3 - type)
            {
                ChangeCarById(info.Id);
                return;
            }
        }
    }
}

using System.Collections.Generic;
using Saga.SDK;

public class AwardRankManager
{
    /// <summary>
    /// The award rank match being played.
    /// </summary>
    public static EntityAwardRank CurrentEntity;
    /// <summary>
    /// The opponents of that match.
    /// </summary>
    public static EntityAwardRankAIList CurrentAIInfo;

    /// <summary>
    /// Takes the online service's current match (the service picks it from the levels that have
    /// opponents), selects its level and the car that fits its limit.
    /// </summary>
    public static void Load()
    {
        // The exam levels' rows come last and are not offered.
        int offers = 0;
        foreach (AIInfo ai in AIInfoData.datas)
        {
            if (LevelInfoData.datas[ai.LevelId].ChapterId < 9) offers++;
        }
        OnlineService.RequestMatch(offers, MakeMatch);
        CurrentEntity = (EntityAwardRank)OnlineService.GetCurrentMatch();
        CurrentAIInfo = (EntityAwardRankAIList)OnlineService.GetCurrentAIInfo();
        LevelInfoManager.SetSelectedLevelInfo(CurrentEntity.GetLevelInfo().Id);
        CarInfoManager.AwardRankFitCarIndex = FitCarId();
    }

    // The match of the level of the given AI row: its road, laps, direction, limit and opponents;
    // the fee is what playing the level pays.
    static object[] MakeMatch(int aiRow)
    {
        LevelInfo level = LevelInfoData.datas[AIInfoData.datas[aiRow].LevelId];
        EntityAwardRank match = new EntityAwardRank();
        match.name = level.TrackInfo.TrackName + " " + level.RaceType.ModeName;
        match.levelId = level.GID;
        match.trackDir = level.IsReverse ? 1 : 0;
        match.trackLap = level.RoundAmount;
        match.costValue = level.PlayRewardCoin;
        match.limitType = level.LimitType.Id;
        match.limitId = level.LimitId;
        EntityAwardRankAIList list = new EntityAwardRankAIList();
        list.aiList = new List<EntityAwardRankAIInfo>();
        foreach (AIInfo ai in AIInfoManager.GetAIInfosByLevelId(level.Id))
        {
            EntityAwardRankAIInfo info = new EntityAwardRankAIInfo();
            info.aiName = ai.RoleInfo.Name;
            info.aiIcon = ai.RoleInfo.Head;
            info.skillPoint = ai.RoleInfo.SkillPoint;
            info.carId = ai.CarInfo.GID;
            list.aiList.Add(info);
        }
        return new object[] { match, list };
    }

    // The car a car limit names, the first car of the class a class limit names, else the current car.
    static int FitCarId()
    {
        int type = CurrentEntity.GetLimitTypeId();
        if (type % 2 == 1)
        {
            return CurrentEntity.limitId.Value;
        }
        foreach (CarInfo car in CarInfoData.datas)
        {
            if (type > 0 && car.ClassType.Id == CurrentEntity.GetLimitClassId())
            {
                return car.Id;
            }
        }
        return CarInfoManager.CurrentCarId();
    }

    /// <summary>
    /// Starts the match's race with the current car: the level's race on the match's laps and
    /// direction, against the match's opponents.
    /// </summary>
    public static void StartMatch()
    {
        LevelInfo level = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
        VehicleInfo hero = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
        LevelConfig config = RaceConfig.GetLevelConfig(level, hero);
        config.circles = CurrentEntity.trackLap.Value;
        config.isReverse = CurrentEntity.trackDir.Value != 0;
        RaceGhostManager.StartNornalLevel(config, hero, CurrentAIInfo.aiList.Count + 1, true);
    }
}

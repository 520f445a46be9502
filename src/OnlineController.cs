using Saga.SDK;

/// <summary>
/// Keeps the player's data in step with the online service.
/// </summary>
public class OnlineController
{
    public static readonly OnlineController Instance = new OnlineController();

    // Uploads each level record that waits for it and keeps the service's answer.
    public void UpdateAll()
    {
        foreach (LevelInfo level in LevelInfoData.datas)
        {
            if (level.NeedUploaded())
            {
                Saga.SDK.Model.EntityRecord record = level.GetRecord();
                LevelInfo.UploadSuccess(record, OnlineService.UploadRecord(record));
            }
        }
    }
}

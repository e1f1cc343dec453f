/// <summary>
/// The particle quality the graphics setting chose (GameSettingData.SetGraphicsType): low on the
/// low graphics setting.
/// </summary>
public class ParticleQualityManager
{
    public static bool lowQuality;
}

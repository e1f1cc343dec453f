/// <summary>
/// 命格
/// </summary>
public class FateGCHandler 
{
    /// <summary>
    /// Hero fate updates go straight to HeroDataCenter.
    /// </summary>
    public static void GC_Update_HeroFate_Info(GC_Update_HeroFate_Info_Msg msg)
    {
        HeroDataCenter.OnHeroFateDataReceived(msg);
    }
}

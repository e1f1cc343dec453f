/// <summary>
/// Relays pet replies. Info and level-up messages are stored in PetDataCenter, while dress change
/// and dress unlock replies ignore their payload and request pet info again through
/// CG_Show_Pet_Info(true).
/// </summary>
public class PetGCHandler
{
    public PetGCHandler()
    {
    }

    /// <summary>
    /// 显示宠物信息
    /// </summary>
    public static void GC_Show_Pet_Info(GC_Show_Pet_Info_Msg msg)
    {
        PetDataCenter.OnPetReceived(msg);
    }

    /// <summary>
    /// 宠物升级
    /// </summary>
    public static void GC_Pet_Up(GC_Pet_Up_Msg msg)
    {
        PetDataCenter.OnPetUpDataReceived(msg);
    }

    /// <summary>
    /// 宠物换装
    /// </summary>
    public static void GC_Pet_Change_Dress(GC_Pet_Change_Dress_Msg msg)
    {
        PetCGMessage.CG_Show_Pet_Info(true);
    }

    /// <summary>
    /// 解锁宠物时装
    /// </summary>
    public static void GC_Pet_Unlock_Dress(GC_Pet_Unlock_Dress_Msg msg)
    {
        PetCGMessage.CG_Show_Pet_Info(true);
    }
}


/// <summary>
/// Both replies are passed to the same update method, so the claim reply also refreshes the
/// claimable list.
/// </summary>
public class FriendGCHandler
{

    /// <summary>
    /// 展示领取物品数据
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Draw_Data(GC_Show_Draw_Data_Msg msg)
    {
        FBInviteDataCenter.OnPhysicalGetListUpdate(msg);
    }

    /// <summary>
    /// 点击领取
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Do_Draw(GC_Do_Draw_Msg msg)
    {
        FBInviteDataCenter.OnPhysicalGetListUpdate(msg);

    }
}

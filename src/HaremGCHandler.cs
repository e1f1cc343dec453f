/// <summary>
/// 后宫消息处理
/// </summary>
public class HaremGCHandler
{

    public HaremGCHandler()
    {
    }

    // <summary>
    /// 显示后宫信息
    /// </summary>
    public static void GC_Show_Harem_Info(GC_Show_Harem_Info_Msg msg)
    {
        // The stored list is the same one GC_Harem_Interact later reads to compare favor, so it
        // must be set before the data is broadcast.
        HaremDataCenter.HaremListdata = msg.harems;
        DynamicDataCenter.ReceiveData(EmDataType.Show_Harem_Info, new object[] { msg });

    }
    /// <summary>
    /// 后宫交互
    /// </summary>
    public static void GC_Harem_Interact(GC_Harem_Interact_Msg msg)
    {
        for (int i = 0; i < HaremDataCenter.HaremListdata.Count; i++)
        {
            Harem harem = HaremDataCenter.HaremListdata[i];
            if (msg.harems.haremId == harem.haremId)
            {
                // Old favor comes from the cached list, new favor from the message; for example 40
                // cached and 55 received pops a gain of 15.
                int favor = msg.harems.favor - harem.favor;
                harem.favor = msg.harems.favor;
                // Only a gain shows floating text; an equal or lower value pops nothing.
                if (favor > 0)
                {
                    //触发飘字
                    UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Harem_ReceiveFavor"), favor), true);
                }
            }
        }
        // The cached favor is updated here, so the next favor difference is taken against the
        // value from the last interaction.
        DynamicDataCenter.ReceiveData(EmDataType.Harem_Interact, new object[] { msg });
    }

    /// <summary>
    /// 领取后宫礼物
    /// </summary>
    public static void GC_Harem_Award(GC_Harem_Award_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.Harem_Award, new object[] { msg });

    }
}

/*
 * Stores the latest hero gift messages from the server and builds a purchase flag and a per-box
 * list from them. After each message it signals DynamicDataCenter under the matching data type so
 * listeners can refresh. ReceiveHeroGiftData has to run first, because CollectHeroGiftBoxData
 * reads heroGift.list. ReceiveHeroGiftLargeAwardData may also open a reward panel.
 */
using System.Collections.Generic;

//我的英雄 数据处理。
public class HeroGiftDataCenter
{
    public static GC_Get_Hero_Gift_Award_Msg heroAward;//服务器返回英雄大礼包
    public static GC_Show_Hero_Gift_Data_Msg heroGift;//服务器返回英雄信息
    public static List<HeroGiftBox> heroGiftBoxList = new List<HeroGiftBox>();

    public static bool isAlreadyBuy;//是否已经购买

    public static void Test()
    {
        heroGift.buyNUm = 2;
        heroGift.boxStatus = 0;
    }

    public static void ReceiveHeroGiftData(GC_Show_Hero_Gift_Data_Msg msg)
    {
        // heroGift is assigned even when msg is null, so a null message clears the stored data but
        // skips the rebuild and the notification.
        heroGift = msg;
        if (msg == null)
            return;
        CollectHeroGiftBoxData();
        // Counts as bought when status is 1 or buyNUm reaches 4; for example, buyNUm 4 with status
        // 0 still gives true.
        isAlreadyBuy = (msg.status == 1 || msg.buyNUm == 4);
        CollectHeroGiftBoxData();
        DynamicDataCenter.ReceiveData(EmDataType.HeroGiftInfo);
    }

    public static void ReceiveHeroGiftLargeAwardData(GC_Get_Hero_Gift_Award_Msg msg)
    {
        heroAward = msg;
        GCLargeHeroGift();
        DynamicDataCenter.ReceiveData(EmDataType.HeroGiftAwardInfo);
    }

    /// <summary>
    /// 如果周活动不打开，并且大奖记录过的话，打开英雄大礼。
    /// </summary>
    private static void GCLargeHeroGift()
    {
        if (heroAward.type == 2)//大奖记录过
        {
            // The reward panel is not opened while the ornament pick panel exists and is active.
            UIPanelCtrlBase optPick = UIPanelManagerLocal.instance.TryGetPanel("City/OrnamentPickPanel");
            if (optPick != null && optPick.isUIActive)
                return;
            UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", heroAward.rewardList);//打开英雄礼包
        }
    }

    //收集首页，3 个宝箱，标题显示。
    private static void CollectHeroGiftBoxData()
    {
        heroGiftBoxList.Clear();
        for (int i = 0; i < heroGift.list.Count; i++)
        {
            HeroGiftBox tempHeroGiftBox = new HeroGiftBox();
            // Localization keys are numbered from 1, so index 0 reads
            // "OperationHeroGift_Box_Name01".
            tempHeroGiftBox.boxName = StormLocalization.Get("OperationHeroGift_Box_Name0" + (i + 1));
            tempHeroGiftBox.heroGiftBean = heroGift.list[i];
            heroGiftBoxList.Add(tempHeroGiftBox);
        }
    }
}
public class HeroGiftBox
{
    public string boxName;//宝箱的名字
    public HeroGiftBean heroGiftBean;
}

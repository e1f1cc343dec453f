/*
 * Holds the state of the golden-egg round shown in the UI. There are six eggs, the score and its
 * full-score reward, the award lists, the free-refresh count and a countdown. Server messages
 * overwrite these static fields and then raise a DynamicDataCenter notification. The rest of the
 * UI reads through getters, which derive hammer costs, slot states and text from the stored lists,
 * the cost templates and the bag. The countdown pairs the server's remaining time with the local
 * realtime at which it arrived.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
public class GoldenInfo
{
    /// <summary>
    /// Slot number from 1 to 6.
    /// </summary>
    public int index;
    /// <summary>
    /// Set to 2 for a broken egg and 1 for an unbroken egg by GetGoldenEggList.
    /// </summary>
    public int state;
    /// <summary>
    /// Filled only for broken eggs.
    /// </summary>
    public RewardData alreadyGet;

};
public class GoldenDataCenter
{
    //砸到的蛋数目
    private static List<EggBean> brokengoldenInfoDataList = new List<EggBean>();
    //当前磨具所有的奖励信息
    private static List<RewardData> canGetGoldenItemList = new List<RewardData>();
    //当前磨具所有的超级奖励信息
    private static List<RewardData> canGetSuperItemList = new List<RewardData>();
    //满值奖励信息
    public static RewardData scoreRewardItem = new RewardData();
    public static int maxScore = 0;
    public static int curScore = 0;
    /// <summary>
    /// Remaining time from the last show or refresh message, counted in milliseconds by
    /// GetCountDownTime.
    /// </summary>
    private static long remainTime_server;
    /// <summary>
    /// Time.realtimeSinceStartup when remainTime_server arrived, used as the countdown's anchor.
    /// </summary>
    private static float receiveTimeData;
    public static bool isAnimaSkip = false; // 全砸动画跳过标志

    /// <summary>
    /// Each broken egg has one entry in the list, so this also gives the next hit's cost-template
    /// index minus one.
    /// </summary>
    public static int hitTimes // 砸到的蛋数目
    {
        get { return brokengoldenInfoDataList.Count; }// 已砸到的蛋数目就是已有兑换信息的个数
    }
    //当前砸蛋的免费次数
    public static int canFreeRefreshTime = 0;
    //刷新是否需要提示玩家需要花钱
    public static bool noticUserfreshCost
    {
        get
        {
            // While free refreshes remain, no cost prompt is needed.
            if(canFreeRefreshTime>0)
            {
                return false;
            }
            String saveTime = PlayerPrefs.GetString("goldEggRefreshNoticPrefs");
            // Outside free refreshes, the prompt is shown unless the saved preference string
            // equals today's server date in yyyyMMdd form.
            if (saveTime == string.Empty || saveTime != SystemDataCenter.GetServerDateTime().ToString("yyyyMMdd"))
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// 获取一次砸蛋需要的锤子数量
    /// </summary>
    /// <returns></returns>
    public static int GetCurHammerCost()
    {
        // Once all six eggs are broken, -1 means there is no next hit.
        if (hitTimes == 6)
        {
            return -1;
        }
        // The cost template is indexed by hit number. For example, with 2 eggs broken the next hit
        // uses template 3.
        GoldenEggCostTemplateVO rvo = GoldenEggCostTemplateVODataCenter.GetTemplateVO(hitTimes + 1);
        if (rvo != null)
        {
            return rvo.cost;
        }
        else
            return -1;
    }
    /// <summary>
    /// 获取一次砸所有蛋需要的数量
    /// </summary>
    /// <returns></returns>
    public static int GetAllBrokenHammerCost()
    {
        int cost = 0;
        // Sums the templates for every remaining hit. With 4 broken, it adds templates 5 and 6.
        // With 6 broken, the loop is empty and the cost is 0. Missing templates add nothing.
        for (int i = hitTimes + 1; i < 7; i++)
        {
           GoldenEggCostTemplateVO  rvo = GoldenEggCostTemplateVODataCenter.GetTemplateVO(i);
            if (rvo != null)
            {
                cost += rvo.cost;
            }
        }
        return cost;
    }




    /// <summary>
    /// 获取我当前拥有的锤子数目
    /// </summary>
    public static int GetMyHammerCount()
    {
        // The hammer item id comes from constant template 1, and the count is read from the bag.
        int templatId = constantTemplateVODataCenter.GetTemplateVO(1).goldenEggItemId;
        return BagDataCenter.GetItemNumByID(templatId);
    }
    public static int GetRefreshCost()
    {
       return constantTemplateVODataCenter.GetTemplateVO(1).goldenEggRefreshCost;
    }

    public static long GetCountDownTime()
    {
        // Elapsed realtime in seconds is scaled to milliseconds and subtracted. For example, 60000
        // received 10 s ago gives 50000. The result goes negative after expiry.
        long lave=  remainTime_server - (long)((Time.realtimeSinceStartup - receiveTimeData) * 1000);
        return lave;
    }
    public static List<RewardData> GetSuperItemList()
    {
        return canGetSuperItemList;
    }
    /// <summary>
    /// Builds exactly six entries for slots 1 to 6. A slot that matches a broken egg's seat takes
    /// state 2 and that egg's reward, and any other slot takes state 1.
    /// </summary>
    public static GoldenInfo[] GetGoldenEggList()
    {
        GoldenInfo[] itemList = new GoldenInfo[6];
        for (int i = 1; i < 7; i++)
        {
            bool found = false;
            itemList[i - 1] = new GoldenInfo();
            for (int j = 0; j < brokengoldenInfoDataList.Count; j++)
            {
                if (i == brokengoldenInfoDataList[j].seat)
                {
                    itemList[i - 1].index = brokengoldenInfoDataList[j].seat;
                    itemList[i - 1].state = 2;
                    itemList[i - 1].alreadyGet = new RewardData();
                    itemList[i - 1].alreadyGet.rewardKind = brokengoldenInfoDataList[j].itemType;
                    itemList[i - 1].alreadyGet.rewardId =brokengoldenInfoDataList[j].itemId;
                    itemList[i - 1].alreadyGet.rewardCount =brokengoldenInfoDataList[j].itemNum;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                itemList[i - 1].index = i;
                itemList[i - 1].state = 1;
            }
        }
        return itemList;
    }
    /// <summary>
    /// 获取当前砸蛋一轮能获得的道具(界面显示用)
    /// </summary>
    public static List<String> GetCanGetThisTime()
    {

        // Each line is the quality colour, the name and "*count". Rewards whose item info cannot
        // be found are left out.
        List<String> descList = new List<string>();
        for (int i = 0; i < canGetGoldenItemList.Count; i++)
        {
            RewardData rd = canGetGoldenItemList[i];

            CommonItemInfoBundle cib = MaterialOriginPanel.GetCommonItemInfo(rd.rewardKind, rd.rewardId);
            if (cib != null)
            {
                String desc = string.Format("{0}{1}*{2}", MUtils.GetItemQualityColor(cib.grade), cib.myName, rd.rewardCount);
                descList.Add(desc);
            }
        }
        return descList;
    }
    /// <summary>
    /// 服务器通知的接收打蛋的数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ReciveDataAfterHit(GC_Egg_Frenzy_Msg msg)
    {
        curScore = msg.integral;    
        // The list reference from the message replaces the stored one, so hitTimes and the egg
        // slots follow the new list.
        brokengoldenInfoDataList = msg.eggList;
        DynamicDataCenter.ReceiveData(EmDataType.GoldenEgg_Broken);
    }
    /// <summary>
    /// 刷新获取的奖励信息
    /// </summary>
    /// <param name="msg"></param>
    public static void ReciveRefreshGoldEggData(GC_Refresh_Egg_Data_Msg msg)
    {
        scoreRewardItem.rewardKind = msg.itemType;
        scoreRewardItem.rewardId = msg.itemId;
        scoreRewardItem.rewardCount = msg.itemNum;
        // Free refreshes left equal the configured limit minus the refreshes used. For example, a
        // limit of 3 with 1 used leaves 2.
        canFreeRefreshTime = constantTemplateVODataCenter.GetTemplateVO(1).goldenEggRefreshTime - msg.refresh;
        curScore = msg.integral;

        maxScore = msg.integralMax;

        remainTime_server = msg.lastTime;
        // The countdown is re-anchored together with remainTime_server.
        receiveTimeData = Time.realtimeSinceStartup;

        // Unlike ReciveGoldEggData, this leaves canGetSuperItemList as it was.
        canGetGoldenItemList = msg.awardList;

        brokengoldenInfoDataList = msg.eggList;
        DynamicDataCenter.ReceiveData(EmDataType.GoldEgg_SHOW);

    }
    /// <summary>
    /// 打开砸蛋面板，接收数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ReciveGoldEggData(GC_Show_Egg_Data_Msg msg)
    {
        scoreRewardItem.rewardKind = msg.itemType;
        scoreRewardItem.rewardId = msg.itemId;
        scoreRewardItem.rewardCount = msg.itemNum;

        canGetSuperItemList = msg.list;
        canFreeRefreshTime = constantTemplateVODataCenter.GetTemplateVO(1).goldenEggRefreshTime - msg.refresh;
        curScore = msg.integral;
        maxScore = msg.integralMax;

        remainTime_server = msg.lastTime;
        receiveTimeData =Time.realtimeSinceStartup;

        canGetGoldenItemList = msg.awardList;
        brokengoldenInfoDataList = msg.eggList;
        DynamicDataCenter.ReceiveData(EmDataType.GoldEgg_SHOW);
    }
    /// <summary>
    /// 获取当前满值获得道具
    /// </summary>
    public static RewardData GetScoreReward()
    {
        return scoreRewardItem;
    }

    /// <summary>
    /// 检测砸蛋锤子是否够了
    /// </summary>
    public static bool CheckCanHitEgg(bool all)
    {
        if (all)
        {
            // Compares the bag count with the sum for all remaining eggs, or with the next hit
            // alone when all is false.
            return GetMyHammerCount() >= GetAllBrokenHammerCost();           
        }
        return GetMyHammerCount() >= GetCurHammerCost();
    }

    /// <summary>
    /// Resets only the three lists and the skip flag. Scores, the free-refresh count, the countdown
    /// and the full-score reward keep their values.
    /// </summary>
    public static void RemoveAllDatas()
    {
        GoldenDataCenter.brokengoldenInfoDataList.Clear();
        GoldenDataCenter.canGetGoldenItemList.Clear();
        GoldenDataCenter.canGetSuperItemList.Clear();
        GoldenDataCenter.isAnimaSkip = false;
    }
}

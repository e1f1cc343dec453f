/*
 * Keeps the state of the feedback draw activity as static data built from server messages.
 * ReceiveFeedbackShowData stores the show message, rebuilds the seven day cells, multiplies
 * template rewards into time and level reward lists, works out how many cells are open, then
 * notifies DynamicDataCenter. ReceiveFeedbackAwardData either keeps a type 4 draw result, which
 * DrawFeedbackAward later copies into the cells, and starts the panel's draw animation, or shows
 * the rewards in the common reward panel and requests fresh show data. The cells must be built
 * before DrawFeedbackAward, which indexes them by reward position.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 网格节点对象
/// </summary>
public class FeedbackGridBean
{
    /// <summary>
    /// 奖励数据
    /// </summary>
    public RewardData rewardData;

    /// <summary>
    /// 是否打开
    /// 为优化界面响应速度，单独处理打开状态字段
    /// </summary>
    public bool isOpen;

    /// <summary>
    /// 星期
    /// </summary>
    public string day;
}

public class FeedbackDataCenter
{
    /// <summary>
    /// 回馈抽奖 数据对象
    /// </summary>
    public static GC_Show_FeedBack_Data_Msg feedbackMsg;

    /// <summary>
    /// 抽奖池列表
    /// </summary>
    public static List<RewardData> drawPoolList = new List<RewardData>();
    /// <summary>
    /// 抽奖节点 列表
    /// </summary>
    public static List<FeedbackGridBean> feedbackGridBeanList = new List<FeedbackGridBean>();

    /// <summary>
    /// 时间奖励列表
    /// </summary>
    public static List<RewardData> timeAwardList = new List<RewardData>();
    /// <summary>
    /// 等级奖励列表
    /// </summary>
    public static List<RewardData> levelAwardList = new List<RewardData>();

    /// <summary>
    /// 打开格子数
    /// </summary>
    public static int gridOpenNum;

    /// <summary>
    /// 抽奖返回结果
    /// </summary>
    public static GC_Get_FeedBack_Award_Msg feedBackDrawAwardMsg;
    /// <summary>
    /// 回馈抽奖界面数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveFeedbackShowData(GC_Show_FeedBack_Data_Msg msg)
    {
        feedbackMsg = msg;
        InitDrawListData(msg);
        ComputerAwardCount(msg);
        // The open count matches the cells' isOpen flags: with drawNum 2, drawStatus 0 gives 3
        // (cells 0 to 2) and drawStatus 1 gives 2 (cells 0 and 1).
        if (msg.drawStatus == 1)
        {
            gridOpenNum = msg.drawNum;
        }
        else
        {
            gridOpenNum = msg.drawNum + 1;
        }
        DynamicDataCenter.ReceiveData(EmDataType.FeedbackPlay, msg);
    }

    /// <summary>
    /// 接收领取奖励数据   
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveFeedbackAwardData(GC_Get_FeedBack_Award_Msg msg)
    {
        // A null message or a null reward list is ignored.
        if(null!=msg&&null!=msg.drawRewardList)
        {
            // Type 4 is the draw itself: the result is kept for DrawFeedbackAward and the panel
            // animates. Any other type shows the rewards and requests the show data again.
            if (msg.type == 4)
            {
                feedBackDrawAwardMsg = msg;
                UIOperationGreatFeedbackPanel.instance.StartDrawAnim();
            }
            else
            {
                UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", msg.drawRewardList);
                ActivityCGMessage.CG_Show_FeedBack_Data(true);
            }
        }
    }


    /// <summary>
    /// 初始化 抽奖池数据
    /// </summary>
    public static void InitDrawPoolList()
    {
        drawPoolList.Clear();
        // Only template rows with activityType 1 enter the pool, each copied as id, kind and
        // count.
        for(int i=0;i<WinAnniversaryTemplateVODataCenter.instance.array.Length;i++)
        {
            if(WinAnniversaryTemplateVODataCenter.instance.array[i].activityType!=1)
            {
                continue;
            }
            RewardData rewardData = new RewardData();
            rewardData.rewardId = WinAnniversaryTemplateVODataCenter.instance.array[i].itemId;
            rewardData.rewardKind = WinAnniversaryTemplateVODataCenter.instance.array[i].itemType;
            rewardData.rewardCount = WinAnniversaryTemplateVODataCenter.instance.array[i].itemNum;
            drawPoolList.Add(rewardData);
        }

    }

    private static void InitDrawListData(GC_Show_FeedBack_Data_Msg msg)
    {
        feedbackGridBeanList.Clear();
        // There are always seven cells; a shorter or missing reward list leaves the remaining
        // cells with null rewardData.
        for(int i=0;i<7;i++)
        {
            FeedbackGridBean feedbackGridBean = new FeedbackGridBean();
            if (null != msg.drawRewardList&&i< msg.drawRewardList.Count)
            {
                feedbackGridBean.rewardData = msg.drawRewardList[i];
            }            

            // drawStatus 0 also opens the cell at index drawNum, while any other status stops one
            // before it.
            if(msg.drawStatus==0)
            {
                feedbackGridBean.isOpen = i <= msg.drawNum;
            }
            else
            {
                feedbackGridBean.isOpen = i < msg.drawNum;
            }
            // Localization keys run from Feedback_draw_Day01 to Feedback_draw_Day07.
            feedbackGridBean.day = StormLocalization.Get("Feedback_draw_Day0" + (i + 1));
            feedbackGridBeanList.Add(feedbackGridBean);
        }
    }
        /// <summary>
        /// 抽奖
        /// </summary>
        public static void DrawFeedbackAward()
        {
        // Does nothing until a type 4 draw result has arrived.
        if (null == feedBackDrawAwardMsg)
        {
            return;
        }
        // Overwrites cells by position, so the result list must not be longer than
        // feedbackGridBeanList.
        for (int i=0;i< feedBackDrawAwardMsg.drawRewardList.Count;i++)
        {
            feedbackGridBeanList[i].rewardData = feedBackDrawAwardMsg.drawRewardList[i];
        }
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public static void RemoveAllData()
    {
        feedBackDrawAwardMsg = null;
        feedbackMsg = null;
        drawPoolList.Clear();
        feedbackGridBeanList.Clear();
        timeAwardList.Clear();
        levelAwardList.Clear();
    }

    /// <summary>
    /// 计算 时间奖励 和 等级奖励
    /// </summary>
    /// <param name="msg"></param>
    private static void ComputerAwardCount(GC_Show_FeedBack_Data_Msg msg)
    {
        timeAwardList.Clear();
        levelAwardList.Clear();
        // The level is read from the current role data, so level rewards reflect the level at the
        // moment the show message arrives.
        int level = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        for (int i=0;i< AnniversaryTemplateVODataCenter.instance.array.Length;i++)
        {
            // activityType 1 rewards scale with msg.timeDay and type 2 rewards with the player
            // level, and other types are skipped; for example itemNum 5 with timeDay 20 gives a
            // count of 100.
            if(AnniversaryTemplateVODataCenter.instance.array[i].activityType==1)
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardId = AnniversaryTemplateVODataCenter.instance.array[i].itemId;
                rewardData.rewardKind = AnniversaryTemplateVODataCenter.instance.array[i].itemType;
                rewardData.rewardCount= AnniversaryTemplateVODataCenter.instance.array[i].itemNum * msg.timeDay;
                timeAwardList.Add(rewardData);
            }else if(AnniversaryTemplateVODataCenter.instance.array[i].activityType == 2)
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardId = AnniversaryTemplateVODataCenter.instance.array[i].itemId;
                rewardData.rewardKind = AnniversaryTemplateVODataCenter.instance.array[i].itemType;
                rewardData.rewardCount = AnniversaryTemplateVODataCenter.instance.array[i].itemNum * level;
                levelAwardList.Add(rewardData);
            }
        }
    }

    /// <summary>
    /// test receiveFeedbackShowData
    /// </summary>
    public static void TestReceiveFeedbackShowData()
    {
        // Local test input with no reward list, so every cell gets null rewardData and gridOpenNum
        // becomes 3.
        GC_Show_FeedBack_Data_Msg msg = new GC_Show_FeedBack_Data_Msg();
        msg.drawNum = 2;
        msg.drawStatus = 0;
        msg.giftStatus = 0;
        msg.timeDay = 20;
        msg.timeStatus = 0;
        msg.levelStatus = 0;
        msg.vipStatus = 1;

        ReceiveFeedbackShowData(msg);
        UIOperationGreatFeedbackPanel.instance.UpdatedFeedbackUI(msg);
    }

    /// <summary>
    /// test ReceiveFeedbackAwardData
    /// </summary>
    public static void TestReceiveFeedbackAwardData()
    {
        GC_Get_FeedBack_Award_Msg msg = new GC_Get_FeedBack_Award_Msg();
        msg.type = 4;
        msg.drawRewardList = new List<RewardData>();
        // Reads feedbackMsg, so a show message must have been received first; it builds drawNum +
        // 1 rewards with type 4 to drive the draw path.
        for (int i=0;i<feedbackMsg.drawNum+1;i++)
        {
            RewardData rewardData = new RewardData();
            rewardData.rewardId = 2;
            rewardData.rewardKind = 0;
            rewardData.rewardCount = 2;
            msg.drawRewardList.Add(rewardData);
        }
        ReceiveFeedbackAwardData(msg);
    }
}

/*
 * Each static method builds one outgoing message and sends it. It gets a writer for a fixed
 * message code, writes the arguments in parameter order, appends a 16-bit zero, then calls
 * SendPackage with the caller's needWait flag. All methods share the single inherited static
 * msgWriter field, so one message has to be finished and sent before the next one is started. The
 * writes carry no field tags, so their order and types are the message layout. Keep them in step
 * with whatever reads these codes.
 */
using System.Collections.Generic;

//自定义CG消息
public class ActivityCGMessage : CGMessage
{
    /// <summary>
    /// Payload is one int activityId followed by the trailing zero short. needWait is passed to
    /// SendPackage unchanged and is not used anywhere else.
    /// </summary>
    public static void CG_Show_ActivityDetail(int activityId, bool needWait = true)
    {
        // ObtainWriter replaces the shared msgWriter, and every write until SendPackage belongs to
        // this code. Starting another message from inside this sequence would replace the writer
        // partway through.
        msgWriter = ObtainWriter(10001);
        msgWriter.writeInt(activityId);
        // Every method here writes this zero short after its fields. When a method has no fields,
        // such as the parameterless requests below, the short is the whole payload.
        msgWriter.writeShort(0);
        // SendPackage is always the last call. A write placed after it would fall outside this
        // message.
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Takes no arguments, so the message holds only the trailing zero short.
    /// </summary>
    public static void CG_Show_LimitRecruitDetail(bool needWait = true)
    {
        msgWriter = ObtainWriter(10007);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_NewLimitRecruitDetail(bool needWait = true)
    {
        msgWriter = ObtainWriter(10032);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Three ints go out in parameter order: activityId, conditionId, count. For example, (3, 7, 1)
    /// writes 3, 7, 1 and then the zero short. All three are ints, so swapped arguments still
    /// compile but change what each field holds.
    /// </summary>
    public static void CG_Get_ActivityReward(int activityId, int conditionId, int count, bool needWait = true)
    {
        msgWriter = ObtainWriter(10005);
        msgWriter.writeInt(activityId);
        msgWriter.writeInt(conditionId);
        msgWriter.writeInt(count);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// heroId is written before type. Both are ints, so the call order at each call site decides
    /// which field is which.
    /// </summary>
    public static void CG_Activity_Pvp(int heroId, int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(10011);
        msgWriter.writeInt(heroId);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_GET_STARGIFTBAG_DATA(bool needWait = true)
    {
        msgWriter = ObtainWriter(10016);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Sends the given itemId as a single int, with no check on its value.
    /// </summary>
    public static void CG_GET_STARGIFTBAG(int itemId, bool needWait = true)
    {
        msgWriter = ObtainWriter(10018);
        msgWriter.writeInt(itemId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    public static void CG_GET_RECHARGE_GIFT_DATA(bool needWait = true)
    {
        msgWriter = ObtainWriter(10020);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Exchange_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter(10012);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// exchangeId is the only field, written as an int ahead of the zero short.
    /// </summary>
    public static void CG_Request_Exchange(int exchangeId, bool needWait = true)
    {
        msgWriter = ObtainWriter(10014);
        msgWriter.writeInt(exchangeId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 获取元宵活动数据
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Show_Activity_Box (bool needWait = true)
    {
        msgWriter = ObtainWriter(10022);
        msgWriter.writeShort(0);  
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 获取元宵奖励
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Get_Activity_Box( bool needWait = true)
    {
        msgWriter = ObtainWriter(10024);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 获取砸蛋展示数据
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Show_Egg_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter(10026);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 刷新砸蛋
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Refresh_Egg_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter(10028);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 砸蛋
    /// </summary>
    /// <param name="seat"></param>
    /// <param name="needWait"></param>
    public static void CG_Egg_Frenzy(int seat, bool needWait = true)
    {
        // seat is written as given, and nothing here limits it to a valid position.
        msgWriter = ObtainWriter(10030);
        msgWriter.writeInt(seat);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    /// <summary>
    /// 显示限时秒杀礼包
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Show_SeckillGift(int isShow, bool needWait = true)
    {
        // isShow is an int, not a bool, and is written unchanged. Any integer the caller passes
        // reaches the message.
        msgWriter = ObtainWriter(10035);
        msgWriter.writeInt(isShow);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 猜拳请求数据
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_HappyGo_Finger_Guessing(bool needWait = true)
    {
        msgWriter = ObtainWriter(10038);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 摇骰子请求
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_HappyGo_Dice(bool needWait = true)
    {
        msgWriter = ObtainWriter(10040);
        msgWriter.writeShort(0);  
        msgWriter.SendPackage(needWait);
    }

   /// <summary>
   /// 获取神将好礼领取数据
   /// </summary>
   /// <param name="needWait"></param>
    public static void CG_Show_Hero_Gift_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter(10045);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 领取神将好礼
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Get_Hero_Gift_Award(bool needWait = true)
    {
        msgWriter = ObtainWriter(10047);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 兑换材料
    /// </summary>
    /// <param name="id"></param>
    /// <param name="needWait"></param>
    public static void CG_Do_Equip_Exchage(int id, bool needWait = true )
    {
        msgWriter = ObtainWriter(10049);
        msgWriter.writeInt(id);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 展示特价活动
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Show_Favorable_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter(10051);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 特价活动购买
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Buy_Favorable_Item(bool needWait = true)
    {
        msgWriter = ObtainWriter(10053);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 展示寻宝活动开始
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Show_Treasure_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter(10055);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 选择玩家的地图
    /// </summary>
    /// <param name="heroKey"></param>
    /// <param name="needWait"></param>
    public static void CG_Select_Hero(long heroKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(10057);
        // heroKey is the only long field in this file and is written with writeLong. Its field is
        // therefore wider than the int fields used everywhere else here.
        msgWriter.writeLong(heroKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 寻宝领取摇筛子
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Play_Dice(bool needWait = true)
    {
        msgWriter = ObtainWriter(10059);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 寻宝领取棋盘格子的奖励（挡住进入下一回合）
    /// </summary>
    /// <param name="point"></param>
    /// <param name="needWait"></param>
    public static void CG_Play_Blocking(int point, bool needWait = true)
    {
        // point is the single int field of this request.
        msgWriter = ObtainWriter(10061);
        msgWriter.writeInt(point);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 寻宝方格里面的玩家挡住（回合数未满足时候，会进行请求）
    /// </summary>
    /// <param name="point"></param>
    /// <param name="moldeId"></param>
    /// <param name="C_result"></param>
    /// <param name="needWait"></param>
    public static void CG_Select_Incident(int point, int moldeId, int C_result, bool needWait = true)
    {
        // Three ints in parameter order: point, moldeId, C_result. For example, (12, 4, 1) writes
        // 12, 4, 1 and then the zero short.
        msgWriter = ObtainWriter(10063);
        msgWriter.writeInt(point);
        msgWriter.writeInt(moldeId);
        msgWriter.writeInt(C_result);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 寻宝重置请求
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Reset_Treasure(bool needWait = true)
    {
        msgWriter = ObtainWriter(10065);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 寻宝的购买骰子次数
    /// </summary>
    /// <param name="needWait"></param>
    /// <param name="buyNum"></param>
    public static void CG_Buy_Treasure(int buyNum, bool needWait= true)
    {
        msgWriter = ObtainWriter(10067);
        // buyNum is written without a range check, so zero or a negative count is sent as is.
        msgWriter.writeInt(buyNum);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


    /// <summary>
    /// 激活回归玩家
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Comeback_Role(int comebackId,bool needWait = true)
    {
        // comebackId is the only field, written as an int.
        msgWriter = ObtainWriter(10069);
        msgWriter.writeInt(comebackId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 请求新月反馈信息
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Show_FeedBack_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter(10071);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 领取新月反馈就奖励
    /// 0领取7天奖励, 1领取30天奖励, 2领取满15级奖励
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Get_FeedBack_Award(int type, bool needWait = true)
    {
        // type is written unchanged. Values outside the ones listed in the summary are not
        // rejected here.
        msgWriter = ObtainWriter(10073);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 请求年年世界boss信息
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Show_Year_World_Boss_Data(bool needWait =true)
    {
        // Uses code 20116, while the fight and buy requests for the same boss use 10313 and 10315.
        // A change to one of these codes does not imply the others.
        msgWriter = ObtainWriter(20116);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 年年世界boss点击挑战按钮
    /// </summary>
    /// <param name="bossId"></param>
    /// <param name="needWait"></param>
    public static void CG_Fight_Year_World_Boss(int bossId, bool needWait = true)
    {
        // bossId is written as a single int.
        msgWriter = ObtainWriter(10313);
        msgWriter.writeInt(bossId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 购买战斗的次数
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Buy_Fight_Boss(bool needWait = true)
    {
        msgWriter = ObtainWriter(10315);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 完成问卷调查
    /// </summary>
    /// <param name="needWait"></param>
    public static void CG_Complete_Questionnaire(bool needWait = true)
    {
        // Uses code 30012 and carries no fields, only the zero short.
        msgWriter = ObtainWriter(30012);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Sends activityId as one int. The layout matches CG_Show_ActivityDetail, but the message code
    /// differs.
    /// </summary>
    public static void CG_Resident_Activity(int activityId, bool needWait = true)
    {
        msgWriter = ObtainWriter(10044);
        msgWriter.writeInt(activityId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 获取每日礼包购买状态
    /// </summary>
    /// <param name="statusId"></param>
    /// <param name="needWait"></param>
    public static void CG_Resident_GiftBuy(int statusId, bool needWait = true)
    {
        // statusId is written as an int ahead of the zero short.
        msgWriter = ObtainWriter(10077);
        msgWriter.writeInt(statusId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Resident_Info(bool needWait = true)
    {
        msgWriter = ObtainWriter(10079);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 获取活动列表数据
    /// </summary>
    public static void CG_Activity_Plane(List<int> activityId, bool needWait = true)
    {
        // Writes a count followed by that many ints, then the zero short. For [5, 8] the payload
        // is 2, 5, 8 and then 0.
        msgWriter = ObtainWriter(10081);
        // Reading Count on a null list throws after ObtainWriter has already replaced the writer,
        // so SendPackage is never reached.
        int i,lenth = activityId.Count;
        msgWriter.writeInt(lenth);
        // An empty list writes a count of 0 and no ids. The message is still sent, carrying just
        // the count and the zero short.
        for (i = 0; i < lenth; i++)
        {
            msgWriter.writeInt(activityId[i]);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

}

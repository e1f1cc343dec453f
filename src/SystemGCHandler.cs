/*
 * Handles system-level server messages such as reward notices, server time, horn (world broadcast)
 * results and the login key. GC_Sys_Reward picks a destination for a reward by its type: idle
 * rewards go to DynamicDataCenter, hero up-star refunds go to whichever hero panel is open, and
 * most other rewards open the common reward panel or are cached while new heroes are still being
 * shown. GC_Key initialises DataHelper from the key message and then signals that login
 * authentication succeeded, so it has to run before login can continue.
 */
using UnityEngine;


public class SystemGCHandler
{
    public static void GC_Sys_Reward(GC_Sys_Reward_Msg msg)
    {
        // Egg rewards are dropped at once when the animation-skip flag is set, so no panel opens
        // and no DataEye record is made for them.
        if (msg.type == (int)EmSytemAwardType.EGG && GoldenDataCenter.isAnimaSkip)
            return;
        if(msg.type == (int)EmSytemAwardType.IDLE_AWARD)
        {
             DynamicDataCenter.ReceiveData(EmDataType.HangIdleReward, new object[] { msg });
        }
        else if(msg.type == (int)EmSytemAwardType.HEROUPSTAR_REBACK)
        {
            // The compound panel is checked before the hero info panel. The first panel that
            // handles the refund returns early, which also skips the DataEye record at the end.
            var p = UIPanelManagerLocal.instance.TryGetPanel("City/HeroCompoundPanel");
            if(p != null)
            {
                var heroCompoundPanel = p.gameObject.GetComponent<HeroCompoundPanel>();
                if(heroCompoundPanel != null)
                {
                    heroCompoundPanel.OnComposeRebackMsg(msg);
                    return;
                }
            }
            //加一个英雄升星数量恢复界面反馈
            p = UIPanelManagerLocal.instance.TryGetPanel("City/HeroInfoPanel");
            if (p != null)
            {
                UIHeroInfoPanel heroInfoPanel = p.gameObject.GetComponent<UIHeroInfoPanel>();
                if (heroInfoPanel != null)
                {
                    if (heroInfoPanel.upgradePage != null)
                    {
                        heroInfoPanel.upgradePage.OnComposeRebackMsg(msg);
                        return;
                    }
                }
            }
        }
        else if (msg.type != (int)EmSytemAwardType.LOTTERY)
        {
            var p = UIPanelManagerLocal.instance.TryGetPanel("City/OrnamentPickPanel");
            // While the ornament pick panel is active the reward is ignored, including its DataEye
            // record.
            if (p != null && p.isUIActive)
                return;

            // If newly obtained heroes are still waiting to be shown, the reward list is stored in
            // HeroDataCenter.rewardCacheList instead of opening a panel now. This also returns
            // before the DataEye record.
            if (HeroDataCenter.newGetHeroList.Count > 0)
            {
                HeroDataCenter.rewardCacheList = msg.rewardList;
                return;
            }
            else
            {
                UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", new object[] { msg.rewardList });
            }
        }

        //数据眼统计
        DataEyeUtil.GetInstance().DataEyeCoinGain("SystemReward_" + msg.type.ToString(), msg.rewardList);
    }

    public static void GC_System_Time(GC_System_Time_Msg msg)
    {
        SystemDataCenter.ServerTime(msg);
    }

    public static void GC_User_Unusual(GC_User_Unusual_Msg msg)
    {
    }

    public static void GC_Sys_Backstage(GC_Sys_Backstage_Msg msg)
    {
    }

    public static void GC_Sys_Exit(GC_Sys_Exit_Msg msg)
    {
    }

    public static void GC_Get_Equipment_Ornaments(GC_Get_Equipment_Ornaments_Msg msg)
    {
        OtherPlayerDataCenter.OnOthersEquipmentAndOrnamentsReceived(msg);
    }

    public static void GC_Send_WorldOut(GC_Send_WorldOut_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.UseHornSendResult, new object[] { msg });
    }

    public static void GC_WorldOut_Content(GC_WorldOut_Content_Msg msg)
    {
        // SystemDataCenter stores the horn content before the UseHornContent push, so listeners of
        // that push can read the stored content.
        SystemDataCenter.WorldOutContent(msg);
        DynamicDataCenter.ReceiveData(EmDataType.UseHornContent, new object[] { msg });
    }

    public static void GC_Modular_Switch(GC_Modular_Switch_Msg msg)
    {
    }

    public static void GC_Key(GC_Key_Msg msg)
    {
        // The five key fields are passed through unchanged. The login step below runs only after
        // DataHelper has been initialised.
        DataHelper.Init(msg.b1, msg.pq, msg.e, msg.d, msg.optionalData);
        LevelManagerLogin.GetInstance().LoginAuthenSucc();
    }

    public static void RequestKey()
    {
        // Sends the key request whose reply arrives in GC_Key.
        SystemCGMessage.CG_Key(true);
    }
}

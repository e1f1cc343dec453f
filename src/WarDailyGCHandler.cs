/*
 * Handles daily instance (war daily) replies by passing them to DailyInstanceDataCenter. It also
 * builds and sends the WarDailyEnd message that ends a daily battle. There are three end variants,
 * which differ only in how warDailyValue is filled: by the monster kill score, by a boss's
 * remaining hpPer10000, or by an NPC's remaining hpPer10000. Each variant reads
 * DailyInstanceDataCenter.curInstance, so an instance must be current when it is called.
 */
using UnityEngine;


public class WarDailyGCHandler
{
    public static void GC_WarDaily_ChallengeTimes(GC_WarDaily_ChallengeTimes_Msg msg)
    {
        // One message feeds two updates: first the challenge times, then the wave info list.
        DailyInstanceDataCenter.ReceiveChallegeTimes(msg);
        DailyInstanceDataCenter.ReceiveWarDailyWaveInfoList(msg);
    }

    public static void GC_WarDaily_Challenge(GC_WarDaily_Challenge_Msg msg)
    {
        DailyInstanceDataCenter.RecevieChallege(msg);
    }

    public static void GC_WarDaily_Hero_In(GC_WarDaily_Hero_In_Msg msg)
    {
        DailyInstanceDataCenter.ReceiveHeroIn(msg);
    }

    public static void GC_WarDaily_Show_Hero(GC_WarDaily_Show_Hero_Msg msg)
    {
        DailyInstanceDataCenter.ReceiveShowHero(msg);
    }

    public static void GC_Update_WarDailyPvp(GC_Update_WarDailyPvp_Msg msg)
    {
        DailyInstanceDataCenter.UpdateWarDailyWaveInfoList(msg);
    }

    //野怪，血条类型boss 发送结束协议  
    public static void CG_WarDaily_End_Kill()
    {
        WarDailyEnd end = new WarDailyEnd();
        end.warDailyId = DailyInstanceDataCenter.curInstance.ID;
        // The value sent is the kill score from WaveRecord.GetScoreMonsterDead, not a health
        // value.
        end.warDailyValue = WaveRecord.GetScoreMonsterDead();
        WarDailyCGMessage.CG_WarDaily_End(end, true);
    }

    //剩 1 滴血
    public static void CG_WarDaily_End_Boss(MonsterAI bossAi)
    {
        WarDailyEnd end = new WarDailyEnd();
        end.warDailyId = DailyInstanceDataCenter.curInstance.ID;
        // When bossAi is null, warDailyValue keeps whatever default WarDailyEnd gives it, and the
        // end message is still sent.
        if (null != bossAi)
        {
            end.warDailyValue = bossAi.actorInfo.hpPer10000;
        }
        
        WarDailyCGMessage.CG_WarDaily_End(end, true);
    }

    //NPC
    public static void CG_WarDaily_End_NPC(NpcAI npcAi)
    {
        WarDailyEnd end = new WarDailyEnd();
        end.warDailyId = DailyInstanceDataCenter.curInstance.ID;
        // Same as the boss case: with a null npcAi, the message is sent without setting
        // warDailyValue.
        if (null != npcAi)
        {
            end.warDailyValue = npcAi.actorInfo.hpPer10000;
        }

        WarDailyCGMessage.CG_WarDaily_End(end, true);
    }
    
    public static void GC_WarDaily_Info(GC_WarDaily_Info_Msg msg)
    {
        DailyInstanceDataCenter.ReceiveOpenStatus(msg);
    }
}

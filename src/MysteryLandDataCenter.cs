/*
 * Holds the mystery land board state in one message object. A full data push replaces it; dice,
 * step-save, reset, hero-select and buy replies patch it field by field. dataReceivedTime stores
 * Time.realtimeSinceStartup on the full push and whenever lastTime is set, pairing the server
 * countdown with a local clock reading. Most replies forward to MysteryLandMainPanel.instance,
 * which must exist then; the full push, reset and buy also notify DynamicDataCenter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 神秘之地数据中心.
/// </summary>
public class MysteryLandDataCenter
{
    /// <summary>
    /// 神秘之地的数据.
    /// </summary>
    public static GC_Show_Treasure_Data_Msg data = new GC_Show_Treasure_Data_Msg();
    /// <summary>
    /// 数据接受时间点.
    /// </summary>
    public static float dataReceivedTime = 0f;

    /// <summary>
    /// 数据刷新.
    /// </summary>
    /// <param name="msg"></param>
    public static void OnDataReceived(GC_Show_Treasure_Data_Msg msg)
    {
        data = msg;
        // realtimeSinceStartup keeps counting regardless of Time.timeScale, so elapsed time can be
        // measured against lastTime.
        dataReceivedTime = Time.realtimeSinceStartup;
        DynamicDataCenter.ReceiveData(EmDataType.MysteryLandData);
    }

    /// <summary>
    /// 客户端行走玩家 服务器确认结果返回.
    /// </summary>
    /// <param name="msg"></param>
    public static void OnSavePointResultReceived(GC_Play_Blocking_Msg msg)
    {
        // A step save updates dice, model and position but not lastTime, so dataReceivedTime is
        // left unchanged.
        data.dice = msg.dice;
        data.moldeId = msg.moldeId;
        data.point = msg.point;
        MysteryLandMainPanel.instance.OnSavePointResultReceived(msg);
    }

    /// <summary>
    /// 骰子结果.
    /// </summary>
    /// <param name="msg"></param>
    public static void OnDiceResultReceived(GC_Play_Dice_Msg msg)
    {
        data.dice = msg.dice;
        data.treasure = msg.treasure;
        data.lastTime = msg.lastTime;
        dataReceivedTime = Time.realtimeSinceStartup;
        MysteryLandMainPanel.instance.OnDiceDataRecevied(msg);
    }

    /// <summary>
    /// 重置成功
    /// </summary>
    /// <param name="msg"></param>
    public static void OnResetResultReceived(GC_Reset_Treasure_Msg msg)
    {
        data.treasure = msg.treasure;
        data.resetNum = msg.resetNum;
        // A reset clears the hero and returns to point 1 with zero time; heroKey 0 also makes
        // IsEnd false.
        data.heroKey = 0;
        data.point = 1;
        data.lastTime = 0;
        dataReceivedTime = Time.realtimeSinceStartup;
        data.moldeId = 0;
        MysteryLandMainPanel.instance.OnResetSuccessed();
        DynamicDataCenter.ReceiveData(EmDataType.MysteryLandData);
    }

    /// <summary>
    /// 选择英雄返回
    /// </summary>
    /// <param name="msg"></param>
    public static void OnSelectHeroResultReceived(GC_Select_Hero_Msg msg)
    {
        data.heroKey = msg.heroKey;
        data.treasure = msg.treasure;
        // Picking a hero restarts the walk at point 1.
        data.point = 1;
        MysteryLandMainPanel.instance.OnSelectHeroSuccessed();
    }

    /// <summary>
    /// 选择划拳/宝箱返回
    /// </summary>
    /// <param name="msg"></param>
    public static void OnSelectIncidentResultReceived(GC_Select_Incident_Msg msg)
    {
        // When the morra panel exists and is active, it receives the result; otherwise the main
        // panel does.
        MysteryLandMorraPanel morraPanel = UIPanelManagerLocal.instance.GetPanelSimply("City/MysteryLandMorraPanel") as MysteryLandMorraPanel;
        if (morraPanel != null && morraPanel.isUIActive)
        {
            morraPanel.OnMorraResultReceived(msg);
        }
        else
        {
            MysteryLandMainPanel.instance.OnSelectIncidentResultReceived(msg);
        }
    }

    /// <summary>
    /// 购体力 
    /// </summary>
    /// <param name="msg"></param>
    public static void OnBuyStrengthResultReceived(GC_Buy_Treasure_Msg msg)
    {
        data.buyNum = msg.buyNum;
        data.treasure = msg.treasure;
        data.lastTime = msg.lastTime;
        dataReceivedTime = Time.realtimeSinceStartup;
        // The quick-buy panel is notified only when it exists.
        if (MysteryLandQuickBuyPanel.instance != null)
        {
            MysteryLandQuickBuyPanel.instance.OnBuySuccess();
        }
        DynamicDataCenter.ReceiveData(EmDataType.MysteryLandData);
    }

    /// <summary>
    /// 结束
    /// </summary>
    public static bool IsEnd()
    {
        // With no hero the run has not ended. Otherwise it has ended when the current point's
        // nextPointId string is "0".
        if (data.heroKey == 0)
            return false;
        MysteryLandPathTemplateVO po = MysteryLandPathTemplateVODataCenter.GetTemplateVO(data.point);
        return po.nextPointId == "0";
    }


    /// <summary>
    /// 随机获取事件ID
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="isPoint"></param>
    /// <returns></returns>
    public static int GetRandomEventId(int eventType, bool isPoint)
    {
        if (isPoint == true)
        {
            // Range(0, 10) returns 0..9 and only 1 continues, so an event appears 1 time in 10.
            // Here eventType is used as a path point id.
            if (UnityEngine.Random.Range(0, 10) != 1)
            {
                return 0;
            }
            MysteryLandPathTemplateVO po = MysteryLandPathTemplateVODataCenter.GetTemplateVO(eventType);
            List<int> list = MUtils.GetIntArrayInString(po.eventBoxId, ',');
            // When the point lists no box ids, 0 is passed on, which then looks for events of type
            // 0.
            int boxCommonds = 0;
            if (list.Count > 0)
                boxCommonds=list[UnityEngine.Random.Range(0, list.Count)];
            return GetRandomEventId(boxCommonds, false);
        }
        else
        {
            List<MysteryLandEventTemplateVO> list = new List<MysteryLandEventTemplateVO>();
            // Collects every event template of the given type and picks one uniformly. Returns 0
            // when there are none.
            foreach (MysteryLandEventTemplateVO po in MysteryLandEventTemplateVODataCenter.instance.array)
            {
                if (po.eventType == eventType)
                    list.Add(po);
            }
            if (list.Count == 0)
                return 0;
            int random = UnityEngine.Random.Range(0, list.Count);
            return list[random].eventId;
        }
    }

    /// <summary>
    /// 判断神秘之地是否显示
    /// </summary>
    /// <returns></returns>
    public static bool IsMysteryLandActive()
    {
        // True only when the main panel exists and is active.
        var panel = UIPanelManagerLocal.instance.GetPanelSimply("City/MysteryLandMainPanel") as MysteryLandMainPanel;
        if (panel != null && panel.isUIActive == true)
        {
            return true;
        }
        return false;
    }
}

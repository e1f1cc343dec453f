using UnityEngine;
using Xunit;

// Mail and chat (tests/FeatureChatTests.cs): the chat panel sends a world-channel line, the
// server hands the line back, the chat data files it and the panel's world tab lists it; a red
// packet in the world chat opens and is robbed.
[Collection("Game")]
public class FeatureChatTests
{
    [Fact]
    public void AWorldLineSentFromTheChatPanelComesBackIntoItsList()
    {
        ServerReplies.Start();
        SystemDataCenter.RemoveAllDatas();
        FeatureTaskTests.LoadRole(30);
        // The world tab cuts typed text to the design's world-line length.
        StaticDataCenter.GetConstVO().worldoutmax = 40;
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TalkPanel, true);
        UITalkPanel panel = (UITalkPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.TalkPanel);
        PlayerLoop.RunFrame(1f);
        panel.useHornTab.inputWords.value = "hello world";
        panel.useHornTab.OnItemClick();
        short serial = ServerReplies.Sent((ushort)P_CG_MessageID.WORLD_OUTCHANNEL);

        GC_WorldOut_Content_Msg reply = new GC_WorldOut_Content_Msg();
        reply.worldOut.uid = 4242;
        reply.worldOut.name = "S3.Hero";
        reply.worldOut.msgtype = 0;
        reply.worldOut.content = "hello world";
        ServerReplies.Answer(serial, (short)P_GC_MessageID.GC_WORLD_CONTENT, reply.Write);
        PlayerLoop.RunFrame(1f);

        Assert.Equal("hello world", Assert.Single(SystemDataCenter.worldChatList).content);
        UISuperGrid grid = panel.useHornTab.grid;
        Assert.Equal(1, grid.itemInfoCount);
        UIUseHornItem item = grid.itemObjList[0].GetComponent<UIUseHornItem>();
        // The player's own line takes the "mine" layout.
        Assert.True(item.mine.gameObject.activeSelf);
        Assert.Equal("hello world", item.mine.contentLabel.text);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TalkPanel, true);
    }

    // Job: a red packet another player put in the world chat, tapped, asks for its state; the reply
    // opens the packet with its sender and state, its open button asks to rob that packet, and the
    // rob reply opens the result for it.
    [Fact]
    public void ATappedRedPacketOpensAndItsOpenButtonRobsIt()
    {
        ServerReplies.Start();
        SystemDataCenter.RemoveAllDatas();
        FeatureTaskTests.LoadRole(30);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TalkPanel, true);
        UITalkPanel talk = (UITalkPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.TalkPanel);
        try
        {
            SystemCGMessage.CG_Sys_GetTime();
            GC_WorldOut_Content_Msg line = new GC_WorldOut_Content_Msg();
            line.worldOut.uid = 5151;
            line.worldOut.name = "Giver";
            line.worldOut.giftKey = 77;
            ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), (short)P_GC_MessageID.GC_WORLD_CONTENT, line.Write);
            PlayerLoop.RunFrame(1f);
            talk.useHornTab.grid.itemObjList[0].GetComponent<UIUseHornItem>().other.OnRedPacketClicked();
            Assert.Equal(77, ServerReplies.Body(NetMessageType.CG_Show_ChargeFee).readLong());

            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_ChargeFee), NetMessageType.GC_Show_ChargeFee,
                new GC_Show_ChargeFee_Msg { feedback = 1000, chargeFeeRobState = 0 }.Write);
            UIRedPacketOpenPanel packet = (UIRedPacketOpenPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.UIGetRedPacketPanel);
            Assert.Equal("Giver", packet.lblRoleName.text);
            Assert.Equal("RedPacket_RobState0", packet.lblRobState.text);

            UICamera.Click(packet.transform.Find("btnOpen").gameObject);
            MsgReader rob = ServerReplies.Body(NetMessageType.CG_Rob_ChargeFee);
            Assert.Equal(77, rob.readLong());
            Assert.Equal(0, rob.readInt());
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Rob_ChargeFee), NetMessageType.GC_Rob_ChargeFee,
                new GC_Rob_ChargeFee_Msg { feedback = 1000, chargeFeeCount = 10, robCount = 10 }.Write);
            UIRedPacketResultPanel result = (UIRedPacketResultPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.UIRedPacketDetailPanel);
            Assert.True(result.isUIActive);
            Assert.Equal("Giver", result.lblRoleName.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIRedPacketDetailPanel, true);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIGetRedPacketPanel, true);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TalkPanel, true);
            SystemDataCenter.RemoveAllDatas();
        }
    }

    // Job: the server's red-packet time reaches the open chat panel, which sets its heartbeat
    // timers again (each key removed, then added); the server timer's next tick, as Main's update
    // runs it, finds the heartbeat due and asks the server's time.
    [Fact]
    public void TheChatPanelsRedPacketHeartbeatAsksTheServerTimeWhenDue()
    {
        ServerReplies.Start();
        SystemDataCenter.RemoveAllDatas();
        FeatureTaskTests.LoadRole(30);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TalkPanel, true);
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.TalkPanel);
        try
        {
            SystemCGMessage.CG_Sys_GetTime();
            short asked = ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME);
            ServerReplies.Answer(asked, NetMessageType.GC_ChargeFee_Time,
                new GC_ChargeFee_Time_Msg { feedback = 1000, chargeFeeTime = SystemDataCenter.GetServerTime() - 1000 }.Write);

            ServerTimer.UpdateServerTimer();

            Assert.NotEqual(asked, ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TalkPanel, true);
            foreach (string key in new[] { "RequestWorldRedPacketMessage", "RequestWorldRedPacketData", "RequestWorldOutFreeTimes" })
            {
                ServerTimer.RemoveExecuteTimeKey(key);
            }
            ServerTimer.UpdateServerTimer();
            SystemDataCenter.RemoveAllDatas();
        }
    }
}

using UnityEngine;
using Xunit;

// Mail and chat (tests/FeatureChatTests.cs): the chat panel sends a world-channel line, the
// server hands the line back, the chat data files it and the panel's world tab lists it.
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
}

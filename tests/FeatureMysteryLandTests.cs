using Xunit;

// Mystery land: the treasure-map reply reaches its data center through NetService and the main
// panel shows it (tests/FeatureMysteryLandTests.cs).
[Collection("Game")]
public class FeatureMysteryLandTests
{
    // Job: the main panel asks for the map data on opening; the reply fills MysteryLandDataCenter
    // and, with no hero chosen yet, the panel offers the start, shows no strength and counts the
    // time left down.
    [Fact]
    public void TreasureDataReplyFillsItsDataCenterAndTheMainPanel()
    {
        ServerReplies.Start();
        MysteryLandMainPanel panel = (MysteryLandMainPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.MysteryLandMainPanel);
        short serial = ServerReplies.Sent(NetMessageType.CG_Show_Treasure_Data);

        GC_Show_Treasure_Data_Msg reply = new GC_Show_Treasure_Data_Msg { heroKey = 0, point = 1, lastTime = 3725000 };
        ServerReplies.Answer(serial, NetMessageType.GC_Show_Treasure_Data, reply.Write);

        Assert.Equal(3725000, MysteryLandDataCenter.data.lastTime);
        Assert.Equal("0/0", panel.strengthLabel.text);
        Assert.True(panel.startGroup.activeSelf);
        Assert.False(panel.goGroup.activeSelf);
        Assert.Equal("01:02:05", panel.countdownLabel.text);
    }
}

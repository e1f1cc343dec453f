using UnityEngine;
using Xunit;

// Team fighting: the open stages come back through NetService to the team data, and the stage
// panel of a team type shows the draws used and selects the newest open stage.
[Collection("Game")]
public class FeatureTeamTests
{
    static TeamFightingTemplateVO Stage(int id, int teamType, int order)
    {
        return new TeamFightingTemplateVO
        {
            id = id, teamType = teamType, battleOrder = order, teamNameId1 = "Team" + id, teamNameId2 = "Stage" + id,
            openWeek = "1,2,3,4,5,6,7", battleMode = "", bonus = "", targetDes = "", openNameId = ""
        };
    }

    [Fact]
    public void OpenLevelReplyPicksTheNewestOpenStageOnTheStagePanel()
    {
        ServerReplies.Start();
        TeamFightingDataCenter.RemoveAllData();
        ServerReplies.Table<TeamFightingTemplateVODataCenter>(Stage(103, 1, 3), Stage(101, 1, 1), Stage(102, 1, 2), Stage(201, 2, 1));
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TeamFightingInstancePanel, true);

        TeamServerCGMessage.CG_Show_Open_Level();
        GC_Show_Open_Level_Msg reply = new GC_Show_Open_Level_Msg { drawCount = 2 };
        reply.levelList.Add(new OpenTeamLevel { type = 1, level = 1 });
        reply.levelList.Add(new OpenTeamLevel { type = 2, level = 0 });
        ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.OPEN_LEVEL_ACTIVITY), (short)P_GC_MessageID.GC_SHOW_OPEN_LEVEL, reply.Write);

        Assert.Equal(1, TeamFightingDataCenter.GetOpenNewLevelByType(1));
        // The stage panel as the team type's entry opens it; its stage items from their prefab.
        UITeamFightingInstancePanel panel = (UITeamFightingInstancePanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.TeamFightingInstancePanel);
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.TeamFightingInstancePanel, 1);

        Assert.Equal("2/" + StaticDataCenter.GetConstVO().bonusNum, panel.lblReceiveAwardNum.text);
        Assert.Equal(3, panel.instanceGrid.itemInfoCount);
        Assert.Equal(102, ((TeamFightingTemplateVO)panel.instanceGrid.itemInfoList[1].mDataBase).id);
        Assert.True(panel.instanceGrid.itemInfoList[1].bSelectedState);
        Assert.False(panel.instanceGrid.itemInfoList[2].bSelectedState);
        Assert.False(panel.textureShadow.activeSelf);
        Assert.Equal("Team102", panel.lblInstanceTitle.text);
    }
}

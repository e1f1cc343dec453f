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

    // Job: a player joining a team of one takes the second slot; the heroes they chose stay shown
    // there when the next poll brings the team data again.
    [Fact]
    public void AJoiningPlayersChosenHeroesStayAfterTheNextPoll()
    {
        ServerReplies.Start();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101" });
        UITeamFightingTeamPanel panel = (UITeamFightingTeamPanel)UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.TeamFightingTeamPanel, 101, false);
        GC_Show_Team_Data_Msg team = new GC_Show_Team_Data_Msg { teamId = 5, modelId = 101, userId = 2, serverId = 1 };
        team.memberList.Add(new TeamMemberInfo { header = 1, userId = 1, serverId = 1 });
        try
        {
            TeamServerCGMessage.CG_Show_Team_Data(true);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Team_Data), NetMessageType.GC_Show_Team_Data, team.Write);
            // As the hero choice panel leaves it (ChooseHeroItemCtrl.OnChooseBtnClicked).
            TeamFightingDataCenter.chooseHeroDataList.Add(new HeroAttributeBean { key = 7, heroId = 101, fightPower = 700 });
            TeamServerCGMessage.CG_Show_Team_Data(true);
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Team_Data), NetMessageType.GC_Show_Team_Data, team.Write);

            Assert.Equal("700", panel.teamCtrlList[1].lblFightValue.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TeamFightingTeamPanel);
        }
    }
}

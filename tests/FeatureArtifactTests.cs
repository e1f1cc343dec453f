using UnityEngine;
using Xunit;

// Job: artifacts (tests/FeatureArtifactTests.cs): the artifacts the server's replies hand the
// artifact data center, listed by the artifact bag.
[Collection("Game")]
public class FeatureArtifactTests
{
    static ArtifactData Artifact(long key, int id, int grade, long heroKey)
    {
        return new ArtifactData { artifactKey = key, artifactId = id, artifactGrade = grade, heroKey = heroKey };
    }

    // Job: the artifact lists that answer a hero's wearing an artifact reach the data center, the
    // worn one first, and the artifact bag, open the while, redraws with each: it lists the second.
    [Fact]
    public void TheArtifactListsReachTheDataCenterAndTheOpenArtifactBagWornFirst()
    {
        ServerReplies.Start();
        ArtifactDataCenter.RemoveAllDatas();
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<ArtifactTemplateVODataCenter>(
            new ArtifactTemplateVO { artifactID = 61, artifactName = "artifact_61" },
            new ArtifactTemplateVO { artifactID = 62, artifactName = "artifact_62" });
        ServerReplies.Table<ArtifactGradeTemplateVODataCenter>(new ArtifactGradeTemplateVO { ID = 1, grade = 1 }, new ArtifactGradeTemplateVO { ID = 3, grade = 3 });
        UIArtifactBagPanel panel = FeatureHeroTests.Open<UIArtifactBagPanel>(UIPanelDefine.ArtifactBagPanel);

        ArtifactCGMessage.CG_Equip_Artifact(5001, 701);
        GC_Show_Artifact_List_Msg reply = new GC_Show_Artifact_List_Msg { feedback = BagDataCenter.FeedBackSuccess };
        reply.showArtifactList.Add(Artifact(701, 61, 3, 0));
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Equip_Artifact), NetMessageType.GC_Show_Artifact_List, reply.Write);
        Assert.Single(panel.grid.itemObjList);

        ArtifactCGMessage.CG_Equip_Artifact(5001, 702);
        reply.showArtifactList.Add(Artifact(702, 62, 1, 5001));
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Equip_Artifact), NetMessageType.GC_Show_Artifact_List, reply.Write);

        Assert.Equal(new long[] { 702, 701 }, ArtifactDataCenter.GetServerArtifactList().ConvertAll(a => a.artifactBagInfo.artifactKey));
        Assert.Equal(2, panel.grid.itemObjList.Count);
        ArtifactDetailedItemCtrl first = panel.grid.itemObjList[0].GetComponent<ArtifactDetailedItemCtrl>();
        Assert.Equal(702, first.artifactDataInfo.artifactBagInfo.artifactKey);
        Assert.True(first.objAlreadyEquip.activeSelf);
        Assert.False(panel.grid.itemObjList[1].GetComponent<ArtifactDetailedItemCtrl>().objAlreadyEquip.activeSelf);
        Assert.False(panel.emptyObj.activeSelf);
    }

    // Rule (MUtils.ShowGCMessageError): a reply whose result is not a success is shown as a tip and
    // dropped before its handler, so the artifact data center keeps what it had.
    [Fact]
    public void AnArtifactListWithAFailedResultIsDropped()
    {
        ServerReplies.Start();
        ArtifactDataCenter.RemoveAllDatas();
        ServerReplies.Table<ArtifactTemplateVODataCenter>(new ArtifactTemplateVO { artifactID = 61, artifactName = "artifact_61" });

        ArtifactCGMessage.CG_Equip_Artifact(5001, 701);
        GC_Show_Artifact_List_Msg reply = new GC_Show_Artifact_List_Msg { feedback = BagDataCenter.FeedBackSuccess + 1 };
        reply.showArtifactList.Add(Artifact(701, 61, 3, 5001));
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Equip_Artifact), NetMessageType.GC_Show_Artifact_List, reply.Write);

        Assert.Empty(ArtifactDataCenter.GetServerArtifactList());
    }

    // Job: the strengthen panel opened on an artifact shows each of its five elements on its own
    // bar, by the element's kind: level and experience out of the level's need.
    [Fact]
    public void TheStrengthenPanelShowsEachElementOnItsBar()
    {
        ServerReplies.Start();
        ArtifactDataCenter.RemoveAllDatas();
        ServerReplies.Table<ArtifactTemplateVODataCenter>(new ArtifactTemplateVO { artifactID = 61, artifactName = "artifact_61" });
        ServerReplies.Table<ArtifactGradeTemplateVODataCenter>(new ArtifactGradeTemplateVO { ID = 3, grade = 3 });
        ArtifactFiveLevelTemplateVO[] levels = new ArtifactFiveLevelTemplateVO[5];
        ArtifactData artifact = Artifact(701, 61, 3, 0);
        for (int kind = 1; kind <= 5; kind++)
        {
            levels[kind - 1] = new ArtifactFiveLevelTemplateVO { fiveLevel = kind, fiveType = kind, needExp = 100 };
            artifact.StrengPropList.Add(new StrengPropData { propKind = kind, propLevel = kind, propExp = 10 * kind });
        }
        ServerReplies.Table<ArtifactFiveLevelTemplateVODataCenter>(levels);
        ArtifactCGMessage.CG_Equip_Artifact(5001, 701);
        GC_Show_Artifact_List_Msg reply = new GC_Show_Artifact_List_Msg { feedback = BagDataCenter.FeedBackSuccess };
        reply.showArtifactList.Add(artifact);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Equip_Artifact), NetMessageType.GC_Show_Artifact_List, reply.Write);

        UIArtifactStrongerPanel panel = FeatureHeroTests.Open<UIArtifactStrongerPanel>(UIPanelDefine.ArtifactStrongerPanel,
            ArtifactDataCenter.GetServerArtifactList()[0]);

        Assert.Equal("LV.2", panel.strengthenAttCtrlList[1].lblElementLevel.text);
        Assert.Equal("50/100", panel.strengthenAttCtrlList[4].lblCurValue.text);
    }

    // Job: an artifact's advance spends the copies its cost counts, those of the grade its grade
    // row asks for (advanceNeedArtifactGrade), not those of its own grade.
    [Fact]
    public void TheAdvanceSpendsCopiesOfTheGradeItsRowAsksFor()
    {
        ServerReplies.Start();
        ArtifactDataCenter.RemoveAllDatas();
        ServerReplies.Table<ArtifactTemplateVODataCenter>(new ArtifactTemplateVO { artifactID = 61, artifactName = "artifact_61" });
        ServerReplies.Table<ArtifactGradeTemplateVODataCenter>(new ArtifactGradeTemplateVO { ID = 3, grade = 3, advanceNeedArtifactGrade = 1, advanceArtifactNum = 1 });
        ArtifactCGMessage.CG_Equip_Artifact(5001, 701);
        GC_Show_Artifact_List_Msg reply = new GC_Show_Artifact_List_Msg { feedback = BagDataCenter.FeedBackSuccess };
        reply.showArtifactList.Add(Artifact(701, 61, 3, 0));
        reply.showArtifactList.Add(Artifact(702, 61, 1, 0));
        reply.showArtifactList.Add(Artifact(703, 61, 3, 0));
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Equip_Artifact), NetMessageType.GC_Show_Artifact_List, reply.Write);
        UIArtifactAdvancedPanel panel = FeatureHeroTests.Open<UIArtifactAdvancedPanel>(UIPanelDefine.ArtifactAdvancePanel,
            ArtifactDataCenter.GetServerArtifactList().Find(a => a.artifactBagInfo.artifactKey == 701));
        try
        {
            panel.OnAdvanceBtnClick();

            MsgReader body = ServerReplies.Body(NetMessageType.CG_Advance_Artifact);
            Assert.Equal(701, body.readLong());
            Assert.Equal(1, body.readInt());
            Assert.Equal(702, body.readLong());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArtifactAdvancePanel);
        }
    }

    // Job: an artifact's split (its detail's split button) shows what it gives; the confirm sends
    // the split, and its reply closes the panel with the success tip.
    [Fact]
    public void TheSplitShowsItsRewardsAndItsReplyTheSuccessTip()
    {
        ServerReplies.Start();
        ArtifactDataInfo artifact = new ArtifactDataInfo { artifactBagInfo = Artifact(703, 61, 3, 0) };
        UIArtifactSplitResultPanel panel = FeatureHeroTests.Open<UIArtifactSplitResultPanel>(UIPanelDefine.ArtifactSplitResultPanel, artifact);
        GC_Resolve_Show_Artifact_Msg show = new GC_Resolve_Show_Artifact_Msg();
        show.rewardDatas.Add(new RewardData { rewardId = 1, rewardKind = (int)EItemType.Silver, rewardCount = 300 });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Resolve_Show_Artifact), NetMessageType.GC_Resolve_Show_Artifact, show.Write);

        panel.OnConfirmClick();
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Resolve_Artifact), NetMessageType.GC_Resolve_Artifact, new GC_Resolve_Artifact_Msg().Write);

        Assert.False(panel.isUIActive);
        Assert.NotNull(panel.GetComponentInChildren<UIEquipEnhanceSuccessTips>(true));
    }

    // Job: an artifact's inheritance preview sends the inheritance, and its reply shows the
    // success tip.
    [Fact]
    public void TheInheritanceReplyShowsTheSuccessTip()
    {
        ServerReplies.Start();
        ArtifactDataInfo from = new ArtifactDataInfo { artifactBagInfo = Artifact(704, 61, 3, 0) };
        ArtifactDataInfo to = new ArtifactDataInfo { artifactBagInfo = Artifact(705, 61, 3, 0) };
        UIArtifactInheritancePreview panel = FeatureHeroTests.Open<UIArtifactInheritancePreview>(UIPanelDefine.ArtifactInheritancePreview, from, to, 0);
        try
        {
            panel.OnClickInheritance();
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Transmit_Artifact), NetMessageType.GC_Transmit_Artifact, new GC_Transmit_Artifact_Msg().Write);

            Assert.NotNull(panel.GetComponentInChildren<UIEquipEnhanceSuccessTips>(true));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ArtifactInheritancePreview);
            ArtifactDataCenter.isInheritance = false;
        }
    }
}

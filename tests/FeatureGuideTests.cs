using UnityEngine;
using Xunit;

// Beginners' guide (tests/FeatureGuideTests.cs): the guide state the server hands on with the role
// decides which forced guide comes next; when its mount point appears the guide opens, tells the
// server, and the guide panel points at the mount point with its tip text.
[Collection("Game")]
public class FeatureGuideTests
{
    [Fact]
    public void GuideStateReplyOpensTheNextForcedGuideAtItsMountPoint()
    {
        if (UIRoot.list.Count == 0)
        {
            new GameObject("UI Root").AddComponent<UIRoot>();
        }
        ServerReplies.Start();
        // The guide reads its table once per process (an earlier test's start may have read the
        // shipped one): start it afresh, as a new process would.
        typeof(BeginnersGuideLogic).GetField("isInited", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
        BeginnersGuideLogic.allGuideStepList.Clear();
        BeginnersGuideLogic.guideGroupDict.Clear();
        BeginnersGuideLogic.forcedGuideGroupList.Clear();
        ServerReplies.Table<BeginnersGuideTemplateVODataCenter>(
            new BeginnersGuideTemplateVO { ID = 1, groupID = 200, stepID = 1 },
            new BeginnersGuideTemplateVO { ID = 2, groupID = 210, stepID = 1, openEvent = (int)EmGuideEvent.MountPointAppear,
                openArgument = 10050, finishArgument = 10050, tipText = 10000 + 31 });
        ServerReplies.Table<DialogueTemplateVODataCenter>(new DialogueTemplateVO { ID = 31, textID = "Guide_Tip_Tower" });

        RoleCGMessage.CG_Loading_Role(true);
        GC_Load_Newguide_Msg state = new GC_Load_Newguide_Msg { step = 200, detailedStep = 2 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Loading_Role), NetMessageType.GC_Load_Newguide, state.Write);
        Assert.Equal(200, BeginnersGuideLogic.guideData.step);
        Assert.Null(BeginnersGuideLogic.curGroup);

        GameObject mount = new GameObject("TowerMount");
        mount.transform.position = new Vector3(3, 4, 0);
        mount.AddComponent<GuideMountPointCtrl>().id = 10050;
        try
        {
            for (int i = 0; i < 3; i++)
            {
                PlayerLoop.RunFrame();
            }

            Assert.Equal(210, BeginnersGuideLogic.curGroup.groupID);
            ServerReplies.Sent(NetMessageType.CG_Sync_Newguide);
            BeginnersGuidePanel panel = BeginnersGuidePanel.instance;
            Assert.True(panel.isUIActive);
            Assert.Equal(new Vector3(3, 4, 0), panel.guidePointer.transform.position);
            Assert.Equal("Guide_Tip_Tower", panel.guidePointer.tipTextCtrl.tipText.text);
        }
        finally
        {
            BeginnersGuideLogic.OnLogout();
            Object.Destroy(mount);
            PlayerLoop.RunFrame();
        }
    }
}

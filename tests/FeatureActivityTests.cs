using UnityEngine;
using Xunit;

// Operation activities (tests/FeatureActivityTests.cs): the activity list the server pushes and the
// resident activities the activity button asks for fill the activity data; the resident reply
// opens the activity panel, whose list shows both, and its daily gift state is kept.
[Collection("Game")]
public class FeatureActivityTests
{
    [Fact]
    public void ResidentActivityReplyOpensTheActivityPanelWithTheActivityList()
    {
        ServerReplies.Start();
        OperationActivityDataCenter.RemoveAllData();
        OperationActivityDataCenter.hasGetDailyGift = false;
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<FunctionTemplateVODataCenter>(
            new FunctionTemplateVO { FunctionID = 601, TypeID = 900, statusID = 1, ActivityName = "Act_Resident" });

        // The server pushes the activity list with the answer to a request in flight.
        SystemCGMessage.CG_Sys_GetTime();
        GC_Show_Activity_Msg pushed = new GC_Show_Activity_Msg();
        pushed.activityList.Add(new ActivityList { activityId = 7, activityType = 300, activityName = "Act_Pushed", operType = 1, activityKind = 1 });
        ServerReplies.Answer(ServerReplies.Sent((ushort)P_CG_MessageID.GET_SYSTEM_TIME), NetMessageType.GC_Show_Activity, pushed.Write);

        // The activity button asks for the resident activities; their reply opens the panel.
        OperationActivityDataCenter.RequestOperationActivityStaticData();
        GC_Resident_Info_Msg resident = new GC_Resident_Info_Msg();
        resident.functionIdList.Add(601);
        resident.functionIdList.Add(602);
        resident.endTime.Add(1800000000000L);
        resident.endTime.Add(1800000000000L);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Resident_Info), NetMessageType.GC_Resident_Info, resident.Write);

        UIOperationActivityPanel panel = UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.OperationActivityPanel) as UIOperationActivityPanel;
        Assert.True(panel.isUIActive);
        // Function 602 has no table row and is left out.
        Assert.Equal(2, OperationActivityDataCenter.GetOperationActivityListShowInPanel().Count);
        Assert.Equal(new[] { "Act_Pushed_01", "Act_Resident_01" },
            panel.activityItemGrid.itemObjList.ConvertAll(o => o.GetComponent<UIOperationItem>().title.text).ToArray());

        GC_Show_Activity_Box_Msg box = new GC_Show_Activity_Box_Msg { box_state = 1 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Activity_Box), NetMessageType.GC_Show_Activity_Box, box.Write);
        Assert.True(OperationActivityDataCenter.hasGetDailyGift);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationActivityPanel);
    }
}

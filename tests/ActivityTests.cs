using System.Collections.Generic;
using Xunit;

// Activities: operation-activity and sign-in replies reach their data and the screens read them
// from there (tests/ActivityTests.cs).
[Collection("Game")]
public class ActivityTests
{
    // A level-preferential claim reply is read with its own Read and handed on as the role handler
    // hands it; the claimed level is no longer offered, other levels still are.
    [Fact]
    public void AClaimedLevelPreferentialIsNoLongerAvailable()
    {
        OperationActivityDataCenter.preferentialList = new List<LvPreferential>();
        GC_Reward_Level_Preferential_Msg sent = new GC_Reward_Level_Preferential_Msg();
        sent.feedback = 1000;
        sent.preferentialTime = 60000;
        sent.lvPreferential.lv = 30;
        sent.lvPreferential.status = 1;
        MsgWriter writer = new MsgWriter();
        sent.Write(writer);
        GC_Reward_Level_Preferential_Msg got = new GC_Reward_Level_Preferential_Msg();
        got.Read(new MsgReader(writer.ms.ToArray()));

        RoleGCHandler.GC_Reward_Level_Preferential(got);

        Assert.False(OperationActivityDataCenter.IsLevelPreferentialItemAvaliable(30));
        Assert.True(OperationActivityDataCenter.IsLevelPreferentialItemAvaliable(40));
    }

    // The 7-day track on its third day, not signed yet: two signed days, the sign button day, and
    // four days not reached.
    [Fact]
    public void SevenDaySignInDaysTakeTheStatesTheItemsShow()
    {
        SignInInfo info = new SignInInfo();
        info.type = SignInLogic.SEVEN_DAY_SIGN_IN_TYPE;
        info.progress = 3;
        info.status = SignInLogic.TO_SIGN_IN_STATE;

        int[] days = SignInLogic.PraseSignInfo(info);

        Assert.Equal(new int[] { SignInLogic.SIGNED_IN_STATE, SignInLogic.SIGNED_IN_STATE,
            SignInLogic.TO_SIGN_IN_STATE, 9, 9, 9, 9 }, days);
    }
}

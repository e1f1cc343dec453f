using System.Linq;
using UnityEngine;
using Xunit;

// The platform jobs whose path builds now. Sign-in through a platform wrapper (PlatformManager,
// *CallbackMessage, LevelManagerLogin) and purchase through RechargeManager wait on Main and
// LevelManagerLogin and get their tests when those build.
[Collection("Game")]
public class PlatformTests
{
    [Fact]
    public void CopyingTheInviteCodeHandsItToTheDeviceClipboard()
    {
        InviteDataCenter.inviteActiveData.invitationnum = "AB12CD";
        int before = PlatformSdkStandIn.Calls.Count;

        new GameObject("InvitePage").AddComponent<InviteFriendUIPage>().OnCopyCodeBtnClicked();

        PlatformSdkStandIn.Call copy = PlatformSdkStandIn.Calls.Skip(before).Single(c => c.Method == "CopyText");
        Assert.EndsWith(".AndroidIntraction", copy.ClassName);
        Assert.Equal(new object[] { "AB12CD" }, copy.Args);
    }
}

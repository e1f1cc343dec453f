/// <summary>
/// Kinds named by InviteActiveFriendItemCtrl.cs, InviteEnterCodeUIPage.cs.
/// </summary>
public enum EInviteRewardStatus
{
    Y0_unactive_unreward = 0,
    Y1_active_reward = 1,
}

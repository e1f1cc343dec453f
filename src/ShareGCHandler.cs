
/// <summary>
/// Receives invitation and share messages from the server and hands each one to a data store.
/// Invitation messages (main info, reward lists, activity counts, invite code state) go to
/// InviteDataCenter. Share list, update, share result and share reward messages go to
/// ShareDataCenter. The handlers hold no state of their own and do no checks, so all validation and
/// UI refresh happen in those stores.
/// </summary>
public class ShareGCHandler
{
    public static void GC_Get_Share(GC_Get_Share_Msg msg)
    {
        InviteDataCenter.SetInviteMainInfo(msg);
    }

    public static void GC_Get_InvitationRewardList(GC_Get_InvitationRewardList_Msg msg)
    {
        InviteDataCenter.SetInviteRewardidlist(msg.rewardidlist);
    }

    public static void GC_Get_InvitationReward(GC_Get_InvitationReward_Msg msg)
    {
        // Only the invitation id from the reply is passed on, so the store updates that one entry
        // in its reward id list.
        InviteDataCenter.UpdateInviteRewardidlist(msg.invitationid);
    }

    public static void GC_Get_ActionReward(GC_Get_ActionReward_Msg msg)
    {
        // The message content is not read; the fixed value 1 is passed as the new active reward
        // state.
        InviteDataCenter.UpdateInviteActiveRewardInfo(1);
    }

    public static void GC_Invitation(GC_Invitation_Msg msg)
    {
        // As with the action reward, the message is ignored and the invite code state is set to
        // the fixed value 1.
        InviteDataCenter.UpdateInviteCodeStateInfo(1);
    }

    public static void GC_Get_ActionCount(GC_Get_ActionCount_Msg msg)
    {
        InviteDataCenter.SetInviteActiveCount(msg);
    }

    public static void GC_Get_Invitation(GC_Get_Invitation_Msg msg)
    {
        InviteDataCenter.UpdateInvitationNumber(msg.invitationcount);
    }

    public static void GC_Get_ShareList(GC_Get_ShareList_Msg msg)
    {
        ShareDataCenter.GetShareList(msg);
    }

    public static void GC_Update_Share(GC_Update_Share_Msg msg)
    {
        ShareDataCenter.UpdateShare(msg);
    }

    public static void GC_Share(GC_Share_Msg msg)
    {
        ShareDataCenter.ShareReturn(msg);
    }

    public static void GC_Give_ShareReward(GC_Give_ShareReward_Msg msg)
    {
        ShareDataCenter.GiveShareReward(msg);
    }
}

using System;

/// <summary>
/// 副本邀请数据VO
/// </summary>
[Serializable]
public class FBInvitationTemplateVO
{
    public int ID; //编号
    public int dayMaxNum;//每日接收好友邀请上限
    public int dayMaxNum1;//每日接收陌生人上限
    public int friendMaxNum;//碾压陌生人邀请上限
    /// <summary>
    /// The gift ratio fields below grow as invitations and successful direct invites add up.
    /// </summary>
    public int oneGiveNum;//你邀请1人次时的赠送金币比例
    public int oneInvitationGiveNum;//每当邀请1次时，每次被邀请方再被邀请1次，你的金币赠送比例增加
    public int invitationSuccessNum; //邀请者每成功直接邀请1名好友，你的赠送金币比例增加
    public FBInvitationTemplateVO()
	{
	}
}

using System;

/// <summary>
/// ---新服组队邀请数据VO
/// </summary>
[Serializable]
public class InviteTemplateVO
{
    public int id;//id
    /// <summary>
    /// Three reward slots of type, id and amount for reaching inviteNum invitations.
    /// </summary>
    public int inviteNum; //邀请数量
    public int itemRewardType1; //类别
    public int itemRewardID1; //道具ID
    public int itemRewardAmount1; //道具数量
    public int itemRewardType2; //类别
    public int itemRewardID2; //道具ID
    public int itemRewardAmount2; //道具数量
    public int itemRewardType3; //类别
    public int itemRewardID3; //道具ID
    public int itemRewardAmount3; //道具数量
}

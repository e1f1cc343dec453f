using System;

/// <summary>
/// A lucky draw prize row with a weight and a remaining draw count per prize.
/// </summary>
[Serializable]
public class LuckDrawTemplateVO
{
    public int awardGrade; //奖励等级
    public string awardGradeType; //礼品类型
    public string awardGradeTypeID; //礼品类型名称ID
    public int awardType; //道具所属类别
    public int awardID; //道具ID
    public int awardNum; //道具数量
    public string rewardContent; //奖励名称
    public string rewardContentID;//奖励名称
    public int drawNum; //剩余抽取次数
    public int weight; //权重
    public LuckDrawTemplateVO()
	{
    }
}

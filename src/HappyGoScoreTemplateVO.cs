using System;

/// <summary>
/// 积分奖励数据VO 
/// </summary>
[Serializable]
public class HappyGoScoreTemplateVO
{
    public int ID;//编号
    /// <summary>
    /// odds is this score's chance; score is the points it grants.
    /// </summary>
    public int odds;//几率
    public int score;//积分值
    public HappyGoScoreTemplateVO()
	{
    }
}

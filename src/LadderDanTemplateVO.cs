using System;

/// <summary>
/// 竞技场Reward数据VO
/// </summary>
[Serializable]
public class LadderDanTemplateVO
{
    public int ladderID;//ID
    public string ladderName;//段位名
    public string ladderNameID;//段位名语言包ID
    public int ladderIntegral;//晋级所需积分
    /// <summary>
    /// ladderReset is the score a player returns to at settlement.
    /// </summary>
    public int ladderReset;//结算重置值
    public int ladderPicture;//段位图标
    public int defenderScore;//同级防守估计积分
    public LadderDanTemplateVO()
	{
    }
}

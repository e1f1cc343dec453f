using System;

/// <summary>
/// 幸运转盘数据VO
/// </summary>
[Serializable]
public class LotteryBoxTemplateVO
{
    public int ID;//编号
    public int treasureType;//藏宝类型(1,黄金,2,钻石,3兑换积分,4,元宝)
    public int boxID;//盒子ID
    /// <summary>
    /// In ten-thousandths: 2500 means 25% and 10000 means certain.
    /// </summary>
    public int boxOdds;//盒子概率(0~1:万分比:0000~10000)
    public int luck;//增加幸运(0~1:万分比:0000~10000)
    public int luckLimit;//幸运值上限(0~1:万分比:0000~10000)
    public LotteryBoxTemplateVO()
	{
    }

}

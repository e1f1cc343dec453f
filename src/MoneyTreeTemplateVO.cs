using System;

/// <summary>
/// 摇钱树数据VO
/// </summary>
[Serializable]
public class MoneyTreeTemplateVO
{
    public int ID;//编号
    public int openValue;//副本难度
    public int useDiamond;//每次摇奖消费钻石
    public int freeTimes;//每日免费次数
    public int paytimes;//收费次数
    public int payDiamond;//收费摇一次消费
    public int dropmax;//掉落总循环次数
    /// <summary>
    /// Five fixed dropDiamond and dropNum pairs; dropmax is how many draws one drop cycle spans.
    /// </summary>
    public int dropDiamond1;//伤害反射灰
    public int dropNum1;//伤害反射灰

    public int dropDiamond2;//伤害反射白
    public int dropNum2;//伤害反射白

    public int dropDiamond3;//伤害反射绿
    public int dropNum3;//伤害反射绿

    public int dropDiamond4;//伤害反射蓝
    public int dropNum4;//伤害反射蓝

    public int dropDiamond5;//伤害反射橙
    public int dropNum5;//伤害反射橙
    public MoneyTreeTemplateVO()
	{
    }
}

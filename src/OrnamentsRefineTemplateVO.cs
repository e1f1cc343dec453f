using System;

/// <summary>
/// 饰品属性数据VO
/// 
/// </summary>
[Serializable]
public class OrnamentsRefineTemplateVO
{
    public int id;//饰品id
    public int ornamentsid;//饰品id
    public int lv;//饰品等级
    /// <summary>
    /// Fields ending in 2 are permanent bonuses for this ornamentsid at lv.
    /// </summary>
    public int attackUp2;//永久攻击
    public int hpUp2;//永久生命
    public int critUp2;//永久暴击
    public int tenacityup2;//永久韧性
    public int hitUp2;//永久命中
    public int dodgeUp2;//永久闪避
    public int blockUp2;//永久格挡
    public int stormUp2;//永久破坏
}

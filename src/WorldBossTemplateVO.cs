/// <summary>
/// World boss stats. hp is long, so values past the int range fit; the other stats are int.
/// </summary>
[System.Serializable]
public class WorldBossTemplateVO {
    // ID
    public int ID;
    // boss开启ID
    public int openId;
    // boss等级
    public int bossLv;
    // heroId
    public int heroId;
    // boss名字 (语言Id)
    public string bossNameId;
    // 模型
    public int model;
    // 头像
    public int headPortrait;
    // 攻击力
    public int attack;
    // 生命
    public long hp;
    // 大招
    public int skill1;
    // 命中
    public int hit;
    // 闪避
    public int dodge;
    // 暴击
    public int crit;
    // 暴击值
    public int critDamage;
    // 韧性
    public int tenacity;
    // 格挡概率
    public int block;
    // 格挡值
    public int blockValue;
    // 风暴概率
    public int storm;
    // 区分英雄 1 和 怪物 2
    public int bosstype;
    // 掉落
    public int dropId;
    // 缩放
    public int scale;
}

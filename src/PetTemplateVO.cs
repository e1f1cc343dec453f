using System;

/// <summary>
/// 神祠数据VO 
/// </summary>
[Serializable]
public class PetTemplateVO
{
    public int ID;//神灵ID
    public string sacredName;//神灵名称
    public string sacredNameID;//神灵名称语言包
    public int model;//模型
    public int headIcon;//头像
    public int sacredLv;//神灵等级
    public string sacredLvID;//等级语言包
    public int upgradeType;//神灵升级分类
    public int sacredStar;//星级
    public int sacredType;//神灵类型
    public int unlock;//解锁
    public int parameter1;//解锁参数
    public int parameter2;//解锁参数消失时间
    public int effectId;//效果id
    public int buffTime;//buff持续时间
    public int grade;//显示的等级

    public int hp;
    public int attack;
    public int armor;
    public int magicResistance;
    public int dodge;
    public int hit;
    public int crit;
    public int critDamage;
    public int tenacity;
    public int block;
    public int blockValue;
    public int storm;
    public string propertyTypeDescribeID;//说明

    public int starUpType;//升星材料类型
    public int starUpID;//升星材料ID
    public int starUpNum;//升星需要材料

    public int advancedType;//进阶材料类型
    public int advancedId;//进阶材料ID
    public int advancedNum;//进阶材料

    /// <summary>
    /// Two weighted paths: critChance1 and rate1 for a new hero, critChance2 and rate2 for one
    /// already owned.
    /// </summary>
    public int critChance1;//获得新英雄使用几率
    public int rate1;//新英雄权重

    public int critChance2;//获得已有英雄使用几率
    public int rate2;//已有英雄权重

    public int blessingValue;//增加的祝福值
    public int thresholdValueOfBlessing;//祝福值阈值

    /// <summary>
    /// group is the key into PetBlessingTemplateVO's group field.
    /// </summary>
    public int group;//祝福值对应几率ID
    /// <summary>
    /// upperLimit comes before lowerLimit here, the reverse of PetBlessingTemplateVO.
    /// </summary>
    public int upperLimit;//该淬炼获取概率上限
    public int lowerLimit; //该淬炼获取概率下限

    public int technicalSkill; //器灵技能ID

    public int ImpactNumber;//最大影响次数

    public int cleaningTime;//清理时间
}

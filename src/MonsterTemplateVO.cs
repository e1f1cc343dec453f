/*
 * Serializable monster template row holding model sizing, combat stats, animation key frames,
 * skills, effects, reward values and display tweaks as public fields with no logic.
 */
using System;

/// <summary>
/// 怪物数据VO
/// </summary>
[Serializable]
public class MonsterTemplateVO
{
    public int monsterID;
    public string nameID;
    public string special;
    public int model;
    public int high;
    public int colliderRadius;
    public int scale;
    public int pictureID;
    public int monsterType;
    public int boss;
    public int target;
    public int moveSpeed;
    /// <summary>
    /// These combat stats match those of HeroTemplateVO, but monsters have damage and blood where
    /// heroes have TDattack and pvpAnger.
    /// </summary>
    public int attack;
    public int hp;
    public int attackSpeed;
    public int range;
    public int warning;
    public int taunt;
    public int tauntPriority;
    public int armor;
    public int magicResistance;
    public int damage;
    public int hit;
    public int dodge;
    public int crit;
    public int critDamage;
    public int tenacity;
    public int block;
    public int blockValue;
    public int storm;
    public int blood;
    public int keyFrame1;//第一个关键帧，枚举类型
    public int keyFrame2;//第二个关键帧，枚举类型
    public int keyFrame3;//第三个关键帧，枚举类型
    public int attackEffects1;//第一个近战攻击特效
    public int attackEffects2;//第二个近战攻击特效
    public int attackEffects3;//第三个近战攻击特效

    public int skill1;
    public int skill2;
    public int skill3;
    public int skill4;
    /// <summary>
    /// The HeroSkillTemplateVO fields with these names are commented as attack voice, death effect
    /// and birth effect.
    /// </summary>
    public int gongji;
    public int siwang;
    public int chusheng;
    public int dieEffect;
    public int killMana;
    public int score;
    public int killRes;
    public int showDirection;//展示方向   0表示没有    1表示玩家在右   2表示玩家在左 
    public int showScale;//放大倍数   0表示没有放大
    public int showY;//展示高度   0表示没有修改高度
    /// <summary>
    /// Same trio as the bubbleGroupID, frequencyTem and cycleTem fields of GMTemplateVO.
    /// </summary>
    public int bubbleGroupID;//泡泡组ID
    public int frequencyTem;//出现频率
    public int cycleTem;//出现周期
    public MonsterTemplateVO()
	{
        
    }
}

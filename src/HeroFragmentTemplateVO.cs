using System;

/// <summary>
/// 英雄碎片数据VO
/// </summary>
[Serializable]
public class HeroFragmentTemplateVO
{
    public int heroID;//英雄ID
    public string heroName;//英雄名称
    public string nameID;//英雄名称语言包ID
    public string type;//英雄类型
    public string typeID;//英雄类型语言包ID
    public int heroType;//英雄类型
    public int star;//星级
    public int piture;//头像
    public int thePrice;//价格
    public int synthesis;//合成数量
    public int statistics;//战力
    /// <summary>
    /// A canresolve of 1 allows turning fragments into hero souls, with Donation giving their
    /// count.
    /// </summary>
    public int canresolve;//可否分解为英魂，碎片转换,1为允许
    public int Donation;//英魂数量

    public int ItemType;//解锁道具类型
    /// <summary>
    /// itmeID keeps this spelling; it is the serialized key.
    /// </summary>
    public int itmeID;//解锁道具ID
    public int number;//解锁道具数量
    public int campType; //阵营类型

    public int herocampType; //阵营类型

    public HeroFragmentTemplateVO()
	{
    }
}

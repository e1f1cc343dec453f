using System;

/// <summary>
/// 装备数据VO model
/// </summary>
[Serializable]
public class EquipTemplateVO
{
    /// <summary>
    /// One equipment row. Unity serializes public fields of a [Serializable] class by name, so
    /// renaming any field, piture included, changes its key.
    /// </summary>
    public int equipID;//装备ID
    public string name;//装备名
    public string nameID;//装备语言包
    public string type;//宝物类型
    public string typeID;//宝物类型语言包
    public int piture;//装备图标
    public int star;//装备星级
    public int grade;//装备阶级ID

    public int equipType;//装备类型
    public int sell;//出售价格
    public int fragment;//碎片数量
    public int stack;//叠加数量

    public int TDattack;//物攻

    public int attack;//基础攻击
    public int attackUp;//攻击加成
    public int hp;//基础生命
    public int hpUp;//生命加成
    public int armor;//物理防御
    public int armorUp;//物防加成
    public int magicResistance;//魔法防御
    public int magicResistanceUp;//魔防加成

    public int statistics;//战力
    public int isGold;//是否金装
    public int isEffect;//是否特效


    /// <summary>
    /// evolveID and originalID link rows forward and back along one evolution chain.
    /// </summary>
    public int evolveID;//进化ID
    public int originalID;//进化前ID
    public int materialNum;//进化所需材料数量
    public int spendMoney;//进化所需金钱
    public int order;//获取途径排序ID
    public EquipTemplateVO()
	{
    }

   
}

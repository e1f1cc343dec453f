using System;

/// <summary>
/// 九八神殿数据VO 
/// </summary>
[Serializable]
public class MysticalTemplateVO
{
    /// <summary>
    /// A stat block with fightingForce and five fixed reward slots for each ID and lv.
    /// </summary>
    public int ID;//编号
    public int lv;//等级
    public int heroID;//英雄ID
    public int hp;//血量
    public int attack; //攻击力
    public int armor;//防御
    public int magicResistance;//魔抗
    public int crit;//暴击值
    public int hit;//命中
    public int dodge;//闪避
    public int block;//格挡
    public int fightingForce; //战斗力

    /// <summary>
    /// A sixth reward needs three new numbered fields.
    /// </summary>
    public int rewardType1; //道具类型1
    public int rewardID1; //道具ID1
    public int rewardNum1; //道具数量1
    public int rewardType2; //道具类型2
    public int rewardID2; //道具ID2
    public int rewardNum2; //道具数量2
    public int rewardType3; //道具类型3
    public int rewardID3; //道具ID3
    public int rewardNum3; //道具数量3
    public int rewardType4; //道具类型4
    public int rewardID4; //道具ID4
    public int rewardNum4; //道具数量4
    public int rewardType5; //道具类型5
    public int rewardID5; //道具ID5
    public int rewardNum5; //道具数量5

    public MysticalTemplateVO()
	{
    }
}

using System;

/// <summary>
/// gm数据VO
/// </summary>
[Serializable]
public class GMTemplateVO
{
    public int ID;//id
    public int wave;//波数
    public int lv;//难度
    public int itemType;//要刷的物品类型
    public int itemID;//刷的物品ID
    public int itemNum;//刷的物品数量
    /// <summary>
    /// Temporary GM rows are removed again at the wave given by deleteWave.
    /// </summary>
    public int isTemporary;//是否属于临时GM
    public int deleteWave;//波数删除临时GM
    public int heroAutoEnterBattleType;
    public int heroAutoEnterBattleArg;
    public int speakID;
    public int towerID;
    public int bubbleGroupID;//泡泡组ID，唯一键
    public int frequencyTem;//出现频率
    public int cycleTem;//出现周期
    public GMTemplateVO()
	{
    }

    
}

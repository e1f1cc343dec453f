/// <summary>
/// One row per player level: the experience to level up, plus that level's caps and counts for
/// stamina, arena, friendship points, donations, idle teams and currency gains.
/// </summary>
[System.Serializable]
public class PlayerExpTemplateVO {
    /// <summary>
    /// 玩家等级
    /// </summary>
	public int lv;
    /// <summary>
    /// 升级经验
    /// </summary>
    public int exp;
    /// <summary>
    /// 开放功能编号
    /// </summary>
    public int onOff;
    /// <summary>
    /// 购买体力上限
    /// </summary>
	public int physical;
    /// <summary>
    /// 体力上限
    /// </summary>
	public int energy;
    /// <summary>
    /// 竞技场玩家数量
    /// </summary>
	public int pvpPlayer;
    /// <summary>
    /// 赠送友情点上限
    /// </summary>
	public int giftGiving;
    /// <summary>
    /// 领取友情点上限
    /// </summary>
	public int giftEnergy;
    /// <summary>
    /// 切磋列表玩家人数
    /// </summary>
	public int impressPlayerLv;
    /// <summary>
    /// 玩家可逆队列数量
    /// </summary>
	public int request;
    /// <summary>
    /// 协会捐献次数上限
    /// </summary>
	public int donation;
    /// <summary>
    /// 收益队伍数量
    /// </summary>
	public int Idleteam;
    /// <summary>
    /// 可获得钻石数上限
    /// </summary>
	public int getDiamond;
    /// <summary>
    /// 可获得金币数量
    /// </summary>
	public int getGold1;
    /// <summary>
    /// 可获得金币数量
    /// </summary>
	public int getGold2;
    /// <summary>
    /// 可获得金币上限
    /// </summary>
	public int getGold3;
}

// 波模板数据格式
[System.Serializable]
public class PvEWaveTemplateVO {
    // 波ID
    public int waveID;
    // 关卡地图
    public string mapID;
    // 波类型
    public string type;
    // 波类型ID
    public int typeID;
    // 波结束的规则
    public string end;
    /// <summary>
    /// Monsters of the wave. Like coordinate and speakIds, this is held as a string, so whatever
    /// reads it must parse it.
    /// </summary>
    public string monster;
    // 奖励波掉落物
    public int spoils;
    // 奖励英雄经验
    public int exp;
    // 总奖英雄力经验
    public int heroExp;
    // 奖励金币
    public int money;
    // 波后怪物血量翻倍
    public int endHP;
    // 开场站位英雄
    public int hero;
    // 开场站位npc
    public int npc;
    // 出场位置
    public string coordinate;
    // 推荐战力
    public int physical;
	// 经验系数（当开放限制时，等级低于推荐等级，获得的奖励加成的系数)
	public int lv;
    // 技能格上限
    public int manaCap;
    // 开场技能格数量
    public int startMana;
    // 胜利动画
    public int win;
    // 失败动画
    public int lost;
    // 进入波计数区
    public int number;
    // 波对话ID
    public string speakIds;
}

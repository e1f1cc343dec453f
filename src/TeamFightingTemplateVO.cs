/// <summary>
/// Team battle mode: names, order, open time, bonus and art. openWeek and bonus are strings.
/// </summary>
[System.Serializable]
public class TeamFightingTemplateVO {
    // 编号
    public int id;
    // 组队类型名称ID
    public string teamNameId1;
    // 参加类型名称ID
    public string teamNameId2;
    // 组队类型
    public int teamType;
    // 参战序号
    public int battleOrder;
    // 参战编号
    public int battleId;
    // 开放时间
    public string openWeek;
    // 开放时间显示ID
    public string openNameId;
    // 奖励物品
    public string bonus;
    // 目标说明
    public string targetDes;
    // 图片
    public int teamTypePic;
    // 战斗图片
    public int battlePic;
    // 玩法说明
    public string battleMode;
}
